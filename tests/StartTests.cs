using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PelvaTia.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainOpensTheWindowWithTheLogoAndTheIcon()
		{
			update form = My.MyProject.Forms.update;
			Color logoPixel = Color.Empty;
			int iconWidth = 0;
			form.Shown += (s, e) => {
				var logo = (Bitmap)form.LogoPictureBox.Image;
				logoPixel = logo.GetPixel(90, 75);
				iconWidth = form.Icon.Width;
				form.Close();
			};
			update.Main();
			Assert.Equal(Color.White.ToArgb(), logoPixel.ToArgb());
			Assert.Equal(16, iconWidth);
		}
	}
}
