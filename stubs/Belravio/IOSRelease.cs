// Stand-in for the maker's release switch (Belravio.iOSRelease): this is the released build, so the
// Hard lock stays in force.
namespace Belravio.iOSRelease {
	public static class IOSRelease {
		public static bool IsReleased() { return true; }
	}
}
