/// <summary>
/// Static holder for one process-wide Mutex, which stays null because the static constructor is
/// empty.
/// </summary>
internal static class SingleInstanceGuard {
	private static global::System.Threading.Mutex mutex;

	static SingleInstanceGuard() {
	}
}
