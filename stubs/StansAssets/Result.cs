// Stand-in for Stan's Assets SA.Common.Models result types (the game only reads them).
namespace SA.Common.Models {
	public class Result {
		public Error Error { get; private set; }

		public bool IsSucceeded { get; private set; }
	}

	public class Error {
		public string Message { get; private set; }
	}
}
