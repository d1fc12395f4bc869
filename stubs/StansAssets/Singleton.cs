// Stand-in for Stan's Assets SA.Common.Pattern.Singleton: one lazily made instance per type.
namespace SA.Common.Pattern {
	public abstract class Singleton<T> where T : class, new() {
		static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = new T();
				}
				return instance;
			}
		}
	}
}
