using System;
using System.IO;
using Xunit;

namespace PelvaTia.Tests
{
	public class ButtonTests
	{
		[Fact]
		public void CancelDuringARunClosesTheWindowWithoutStartingRunExe()
		{
			using (var run = new UpdaterRun()) {
				run.Served["files/a.txt"] = "a";
				run.Served["files/b.txt"] = "b";
				run.OnRequest = name => {
					if (name == "files/b.txt") {
						run.Form.BeginInvoke(new Action(run.Form.Button2.PerformClick));
						System.Threading.Thread.Sleep(1000);
					}
				};
				run.Run("a.txt", "b.txt");
				Assert.True(run.Form.IsDisposed);
				Assert.False(run.Started());
			}
		}

		[Fact]
		public void RetryAfterARunThatCouldNotSaveAFileRunsTheDownloadsAgain()
		{
			using (var run = new UpdaterRun()) {
				File.Delete("c.txt");
				Directory.CreateDirectory("c.txt");
				run.Served["files/c.txt"] = "c";
				int failures = 0;
				run.Form.BackgroundWorker1.RunWorkerCompleted += (s, e) => {
					if (e.Error != null) {
						failures++;
						Directory.Delete("c.txt");
						run.Form.BeginInvoke(new Action(run.Form.Button1.PerformClick));
					}
				};
				run.Run("c.txt");
				Assert.Equal(1, failures);
				Assert.Equal("c", File.ReadAllText("c.txt"));
				Assert.True(run.Started());
			}
		}
	}
}
