/*
 * A single static integer shared program-wide, zero until assigned.
 */
namespace AssemblyCSharp {
	public class GameConstant {
		public static int counter;
	}
}
