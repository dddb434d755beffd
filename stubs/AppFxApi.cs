// Stand-in for the maker's API definitions (AlnoZa.AppFxApi), which can't be had: only the
// members that src/ uses.
namespace AlnoZa.AppFxApi
{
	public static class Defs
	{
		public enum PN { ShowPrerequisiteForm }
	}
}
