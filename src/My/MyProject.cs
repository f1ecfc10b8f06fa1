using Microsoft.VisualBasic.ApplicationServices;

namespace PelvaTia.My
{
	// Visual Basic's My namespace, which the conversion to C# left behind: only the members update.cs uses.
	internal static class MyProject
	{
		internal static readonly ApplicationBase Application = new ApplicationBase();

		internal static class Forms
		{
			private static PelvaTia.update m_update;

			// The form's default instance, made on first use and made anew once disposed.
			internal static PelvaTia.update update {
				get {
					if (m_update == null || m_update.IsDisposed) {
						m_update = new PelvaTia.update();
					}
					return m_update;
				}
			}
		}
	}
}
