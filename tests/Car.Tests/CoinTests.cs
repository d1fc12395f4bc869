using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoinTests
{
	public CoinTests() { Engine.Reset(); }

	[Fact]
	public void MoneyTouchedIsRemovedOthersStay()
	{
		var car = new GameObject("Car");
		car.AddComponent<moncoll>();
		var money = new GameObject("money7").AddComponent<BoxCollider>();
		var rock = new GameObject("rock").AddComponent<BoxCollider>();
		Engine.Frame();
		car.SendMessage("OnTriggerEnter", money);
		car.SendMessage("OnTriggerEnter", rock);
		Engine.Frame();
		Assert.True(money.gameObject == null);
		Assert.NotNull(GameObject.Find("rock"));
	}
}
