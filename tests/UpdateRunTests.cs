using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PelvaTia.Tests
{
	public class UpdateRunTests
	{
		[Fact]
		public void EachFileIsDownloadedWithItsProgressThenRunExeStartsAndTheWindowCloses()
		{
			using (var run = new UpdaterRun()) {
				File.Delete("tool.exe");
				File.Delete("a.txt");
				run.Served["exe/tool.exe"] = "new tool";
				run.Served["files/a.txt"] = "new text file";
				Cursor cursor = null;
				run.OnRequest = name => cursor = run.Form.Cursor;
				run.Run("tool.exe", "a.txt");
				Assert.Equal(Cursors.WaitCursor, cursor);
				Assert.Equal("new tool", File.ReadAllText("tool.exe"));
				Assert.Equal("new text file", File.ReadAllText("a.txt"));
				Assert.Equal(new[] { "100%", "100%" }, run.Rows);
				Assert.Equal(13, run.ProgressMaximum);
				Assert.Equal(13, run.ProgressValue);
				Assert.True(run.Form.IsDisposed);
				Assert.True(run.Started());
			}
		}

		[Fact]
		public void AnUnchangedFileIsSkippedButAnExeIsAlwaysDownloaded()
		{
			using (var run = new UpdaterRun()) {
				File.WriteAllText("tool.exe", "old tool");
				File.WriteAllText("a.txt", "old text");
				run.Served["exe/tool.exe"] = "new tool";
				run.Served["files/a.txt"] = "new text";
				run.Run("a.txt", "tool.exe");
				Assert.Equal("new tool", File.ReadAllText("tool.exe"));
				Assert.Equal("old text", File.ReadAllText("a.txt"));
				Assert.Equal(new[] { "无内容更新跳过", "100%" }, run.Rows);
			}
		}

		[Fact]
		public void MissingAndOutsideNamesFailInTheirRowsAndTheOtherFilesStillDownload()
		{
			using (var run = new UpdaterRun()) {
				string outside = Path.Combine(Path.GetDirectoryName(run.Folder), "x.txt");
				File.Delete(outside);
				File.Delete("b.txt");
				run.Served["x.txt"] = "outside";
				run.Served["files/b.txt"] = "b";
				run.Run("..\\x.txt", "missing.txt", "b.txt");
				Assert.Equal("失败", run.Rows[0]);
				Assert.Contains("404", run.Rows[1]);
				Assert.Equal("100%", run.Rows[2]);
				Assert.False(File.Exists(outside));
				Assert.Equal("b", File.ReadAllText("b.txt"));
				Assert.True(run.Started());
			}
		}

		[Fact]
		public void AMissingOrEmptyListFileIsNotTaken()
		{
			using (var form = new update()) {
				File.Delete("empty.xml");
				Assert.False(form.FileTrue("empty.xml"));
				File.WriteAllText("empty.xml", "");
				Assert.False(form.FileTrue("empty.xml"));
				File.WriteAllText("empty.xml", "<Xml/>");
				Assert.True(form.FileTrue("empty.xml"));
			}
		}
	}
}
