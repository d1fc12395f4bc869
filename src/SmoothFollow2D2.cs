/// <summary>
/// Keeps the camera at a fixed offset from a target found by tag at start. The offset is the local
/// position of one camz entry, chosen by a cycling index. While domat is set, each physics step
/// instead eases the camera toward mcc and turns it to face the target; dodo sets that flag and
/// clears it one second later.
/// </summary>
[System.Serializable]
public class SmoothFollow2D2 : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform target;
    public float smoothTime = 0.3F;
    private UnityEngine.Transform thisTransform;
    private UnityEngine.Vector2 velocity;
    public int camMode = 1;
    public UnityEngine.Vector3 targetposition;
    public UnityEngine.Transform[] camz;
    public UnityEngine.UI.Slider zosli;
    public int camInd = 2;
    public bool domat;
    public bool isex;
    public UnityEngine.Vector3 aaa;
    public UnityEngine.Vector3 ssl;
    public bool cd;
    public UnityEngine.Transform mcc;
    public bool switcher;
    public void domatrix () {
domat=false;
}
public void dodo () {
    domat=true;
Invoke("domatrix",1f);
}
public void everhalf () {
}
public void Start () {
cd=false;
	targetposition = UnityEngine.Vector3.zero;
    if(!isex)
    target = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
    else target =UnityEngine.GameObject.FindGameObjectWithTag("Dangerous").transform;
	thisTransform = transform;
    camInd=0;
    changeCam2();
    transform.parent=null;
    ssl=new UnityEngine.Vector3(57.9f,315,0);
    transform.eulerAngles=ssl;
}
public void changeCam2 () {
    if(isex)return;
cond=false;
changeCam(camInd);
camInd++;
// Wraps the index so successive calls use entries 0, 1, 2, 0: after entry 2 is used, camInd
// becomes 3 and resets to 0.
if(camInd>2)camInd=0;
aaa= camz [mm2].localPosition;
}
public float yFactor = 1.5f;
public float xFactor=0;
public float zFactor=0;
public void FixedUpdate ()
{
if(domat){
// Covers deltaTime*10 of the remaining gap each step, so 20% when the step is 0.02 seconds.
transform.position=UnityEngine.Vector3.Lerp(transform.position ,mcc.position,UnityEngine.Time.deltaTime*10);
transform.LookAt(target);
}else{
transform.position= aaa+target.position;
}
}public void xUpdate () {
transform.position= aaa+target.position;
}
public UnityEngine.Vector3 oPos; 
public UnityEngine.Quaternion oRot; 
public void LateUpdate ()
{
    
if(domat)return;
transform.position= aaa+target.position;
}

public int mm2 = 0;
public void changeCam (int ind) {
cond=false;
mm2=ind;
if(ind==0){
    cond=true;
}
}
public bool cond;
public void ss () {
oPos= transform.localPosition;
oRot=camz [mm2].rotation;
}
public void Main () {}
}
