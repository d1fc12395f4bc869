// Stand-in for plug-in namespaces the game imports but uses no type of.
namespace Prime31 { }
namespace TwoPointFiveDSimplePopUps { }
