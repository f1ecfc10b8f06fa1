/*
 * Runs a self-updater window. On its first timer tick it reads an update list XML from TempPath,
 * fetching it from Url first when Url is set, and lists each file in ListView1. It then starts
 * BackgroundWorker1, which passes every listed file to DownUpdateFile. That method reports
 * progress to the UI thread through Invoke, packing a number or a "row|text" string into the
 * sender argument. When the loop ends, UpdateComplete starts the RunExe program and exits. The XML
 * and the Url, Domain, TempPath and appName fields must be loaded before RunThread, because the
 * worker and the download routine read them.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


namespace PelvaTia
{
	public partial class update : System.Windows.Forms.Form
	{

		public update()
		{
			// The Load handler is attached before InitializeComponent builds the controls, and
			// every string field starts empty, so Timer1_Tick sees Url and TempPath as "".
			Load += new System.EventHandler(Form1_Load);
			AppPath = My.MyProject.Application.Info.DirectoryPath + "\\";
			XmlFilePath = AppPath + "UpFileList.xml";
			UpDateXml = new XmlDocument();
			Url = "";
			Domain = "";
			TempPath = "";
			currentName = "";
			InitializeComponent();
		}

        [STAThread]
		public static void Main()
		{
		Application.Run(My.MyProject.Forms.update);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			BackgroundWorker1.CancelAsync();
            BackgroundWorker1.Dispose();
            // CancelAsync only sets a request flag; Form1_Load enables WorkerSupportsCancellation
            // so this call does not throw.
            this.Close();
        }


		/// <summary>
		/// Enables worker cancellation, then draws the logo into a bitmap sized to LogoPictureBox:
		/// a diagonal gradient, the "SMIA" text near the bottom, and box-and-arrow outlines at
		/// fixed pixel coordinates. It then passes the bitmap through a PNG MemoryStream into the
		/// picture box.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
            BackgroundWorker1.WorkerSupportsCancellation = true;
            Bitmap objBitmap = new Bitmap(LogoPictureBox.Width, LogoPictureBox.Height);
            var objGraphicPath = new System.Drawing.Drawing2D.GraphicsPath();
            objGraphicPath.AddLine(65, 40, 65, 110);
            objGraphicPath.AddLine(65, 110, 35, 85);
            objGraphicPath.AddLine(35,85,35,15);
            objGraphicPath.AddLine(35,15, 65, 40);
            Graphics objGraphics = Graphics.FromImage(objBitmap);
            var objBorderPen = new Pen(Color.FromArgb(180, Color.LightBlue), 3);
            var objArrowPen = new Pen(Color.FromArgb(220, Color.LightBlue), 2);
            var objBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, LogoPictureBox.Height), new Point(LogoPictureBox.Width*3, -2*LogoPictureBox.Height), Color.FromArgb(255, 255, 255, 255), Color.FromArgb(185, 0, 0, 120));
            var objBrush2 = new SolidBrush(Color.FromArgb(125, Color.White));
            objGraphics.FillRectangle(objBrush, 0, 0, LogoPictureBox.Width, LogoPictureBox.Height);
            Font objFont = new Font("times new romans", 39f);
            objGraphics.DrawString("SMIA", objFont, Brushes.Blue, 0f, LogoPictureBox.Height - 85);
            objGraphics.DrawPath(objBorderPen, objGraphicPath);
            objGraphics.FillRectangle(Brushes.White, 65, 40, 50, 70);
            objGraphics.DrawRectangle(objBorderPen, 65, 40, 50, 70);
            objGraphics.DrawLine(objArrowPen, 25, 95, 25, 25);
            objGraphics.DrawLine(objArrowPen, 65, 110, 25, 95);
            MemoryStream objMemoryStream = new MemoryStream();
            LogoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            objBitmap.Save(objMemoryStream, System.Drawing.Imaging.ImageFormat.Png);
            LogoPictureBox.Image = Image.FromStream(objMemoryStream);
            objGraphics.Dispose();
            objMemoryStream.Dispose();
            objBorderPen.Dispose();
            objArrowPen.Dispose();
        }

		private void Timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer first makes this handler run once, about 1000 ms after the form
			// starts.
			Timer1.Enabled = false;
			if (Url != "") {
				Label1.Text = "正在获取更新文件列表信息.....";
				// Row index -1 keeps ListViewRef from touching any list row, since it only updates
				// rows with an index of 0 or more.
				DownUpdateFile("UpFileList.xml", -1, 0);
				Label1.Text = "正在获取更新文件列表信息成功!";
			}

			// FileTrue also rejects a zero-length file; returning here means the worker never
			// starts.
			if (FileTrue(TempPath + "UpFileList.xml") == false) {
				MessageBox.Show("对不起,更新的配置文件未找到!" + "\r" + TempPath + "Update/" + "UpFileList.xml");
				return;
			}
			
			UpDateXml.Load(TempPath + "UpFileList.xml");
			Url = UpDateXml.SelectNodes("/Xml/Url").Item(0).FirstChild.Value;
			try
			{
				// Domain is optional: a missing node makes Item(0) null, and the exception falls
				// back to Url. Url, RunExe and currentExe have no such fallback.
				Domain = UpDateXml.SelectNodes("/Xml/Domain").Item(0).FirstChild.Value;
			}
			catch (Exception ex)
			{
				Domain = Url;
			}
        	appName = UpDateXml.SelectNodes("/Xml/RunExe").Item(0).FirstChild.Value;
			currentName = UpDateXml.SelectNodes("/Xml/currentExe").Item(0).FirstChild.Value;
			string[] arr = new string[3];
			int i = 0;
			for (i = 0; i <= UpDateXml.SelectNodes("/Xml/Files/Itme").Count - 1; i++)
			{
				arr[0] = UpDateXml.SelectNodes("/Xml/Files/Itme")[i].Attributes["Name"].Value;
				arr[1] = "";
				// Rows are added in XML order, so row i matches the i passed by the worker loop.
				ListView1.Items.Add(new ListViewItem(arr));
			}

			RunThread();

		}

		/// <summary>
		/// Returns true only for an existing file longer than zero bytes. Only ApplicationException
		/// is caught; other exceptions propagate.
		/// </summary>
		public bool FileTrue(string str)
		{

			try {
				if (File.Exists(str)) {
					FileInfo FL = new FileInfo(str);
					if (FL.Length <= 0) {
						return false;
						//文件存在 内容为空
					} else {
						return true;
						//文件存在,内容无为空
					}

				} else {
					return false;
					//文件不存在
				}
			} catch (ApplicationException ex) {
				return false;
			} finally {
				GC.Collect();
			}
		}

		/// <summary>
		/// Creates every missing parent directory of path, built from the backslash segments except
		/// the last. For example, "a\b\c.txt" creates "a\" and then "a\b\", with each segment
		/// trimmed.
		/// </summary>
		private void CreateDirtory(string path)
		{
			if (!File.Exists(path)) {
				string[] dirArr = path.Split('\\');
				string dir = string.Empty;
				int i = 0;
				for (i = 0; i <= dirArr.Length - 2; i++) {
					dir += dirArr[i].Trim() + "\\";
					if (!Directory.Exists(dir)) {
						Directory.CreateDirectory(dir);
					}
				}
			}
		}

		/// <summary>
		/// An empty list only triggers a warning; the worker still starts. If the worker is already
		/// busy, RunWorkerAsync throws InvalidOperationException, which is caught, so Retry during
		/// a run only requests cancellation.
		/// </summary>
		public void RunThread()
		{

			if (UpDateXml.SelectNodes("/Xml/Files/Itme").Count <= 0) {
				MessageBox.Show("没有更新文件列表!");
			}

			try {
				BackgroundWorker1.CancelAsync();
				BackgroundWorker1.RunWorkerAsync();
			} catch (Exception ex) {
				BackgroundWorker1.CancelAsync();
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			 RunThread();
		}

		private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// DoWork runs off the UI thread, so every control change goes through the synchronous
			// Invoke. The label lambda therefore reads the current value of i.
			this.Invoke(new System.EventHandler(UpdateStart));
			int i = 0;
			for (i = 0; i <= UpDateXml.SelectNodes("/Xml/Files/Itme").Count - 1; i++) {
				this.Invoke(new Action(() => Label1.Text = "正在更新:" + 
					Application.StartupPath + "\\" + UpDateXml.SelectNodes("/Xml/Files/Itme")[i].Attributes["Name"].Value));
				// A local length of 0 means no local copy, which stops DownUpdateFile from
				// skipping the file as unchanged.
				long locationFileLength = 0;
				try {
					if (File.Exists(Application.StartupPath + "\\" + UpDateXml.SelectNodes("/Xml/Files/Itme")[i].Attributes["Name"].Value)) {
						FileInfo LocationFileInfo = new FileInfo(Application.StartupPath + "\\" + UpDateXml.SelectNodes("/Xml/Files/Itme")[i].Attributes["Name"].Value);//指定的文件名
						locationFileLength = LocationFileInfo.Length;
					}
				} catch (WebException ex) {
					
				}
                DownUpdateFile(UpDateXml.SelectNodes("/Xml/Files/Itme")[i].Attributes["Name"].Value, i, (int)locationFileLength);

			}

			this.Invoke(new System.EventHandler(UpdateComplete));
			GC.Collect();
			// After the downloads, UpdateComplete runs on the UI thread and launches the
			// application.
			Process.GetCurrentProcess().MinWorkingSet = new IntPtr(5);

		}

		#region'下载函数定义"

		#region"文件下载函数"
		/// <summary>
		/// Forward slashes form the URL and backslashes the local path. Names that resolve outside
		/// TempPath are marked failed. Names containing ".exe" come from Url and the rest from
		/// Domain.
		/// </summary>
		private void DownUpdateFile(string FileStr, int RowIndex, int locationFileLength)
		{
			long fileLength = 0;
			try {
				FileStr = FileStr.Replace("\\", "/");
				if (!IsInsideTempPath(FileStr.Replace("/", "\\"))) {
					this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + "失败", EventArgs.Empty);
					return;
				}
                string fileUrl = Url;
                if (FileStr.IndexOf(".exe") == -1)
                {
                    fileUrl = Domain;
                }
                WebResponse webResp = WebRequest.Create(fileUrl + FileStr).GetResponse();
				fileLength = webResp.ContentLength;//取得文件大小
                // Example: local 2048 bytes, remote 2048, "cfg/a.dll" gives a skip; the second
                // Invoke overwrites the first text. An .exe is always downloaded.
                if (locationFileLength != 0 & fileLength == locationFileLength & FileStr.IndexOf(".exe") == -1)
                { //相同并不是可执行文件
					this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + "未改动", EventArgs.Empty);
					this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + "无内容更新跳过", EventArgs.Empty);
					webResp.Close();
					return;
				}
				// ContentLength is -1 when the server sends no length, which is treated like an
				// empty file.
				if (fileLength <= 0) {
					this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + "无文件", EventArgs.Empty);
					this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + "失败", EventArgs.Empty);
					webResp.Close();
					return;
				}
				double sumFileSize = 0;
				this.Invoke(new System.EventHandler(ProgressBarRef), 0, EventArgs.Empty);
				this.Invoke(new System.EventHandler(ProgressBarMax), (int)fileLength, EventArgs.Empty);
				Stream objLocalaSream = webResp.GetResponseStream();
				StreamReader objStreamReader = new StreamReader(objLocalaSream);
				//定义缓冲区
				byte[] readBuff = new byte[(int)fileLength];
				// The whole file is buffered. Each read starts at begiPosition and asks for at
				// most limit bytes, so it stays inside the buffer. fileLength never changes, so
				// the loop ends only when Read returns 0.
				int limit = readBuff.Length;
				int begiPosition = 0;
                while (fileLength > 0)
                {
                    Application.DoEvents();
                    var size = objLocalaSream.Read(readBuff, begiPosition, limit);
                    //如果读到流结束则size返回0,退出循环
                    if (size == 0)
                    {
                        break;
                    }
						
					//读取流后记录指针需要向后移动size个字节
					begiPosition += size;
					limit -= size;//对应修改剩余的长度
					//把每次批量读入读取字节数的累加起来,以方便在进度控件上动态显示下载进度,下面的sumSize则是最终的累计值
					sumFileSize += size;
					this.Invoke(new System.EventHandler(ProgressBarRef), sumFileSize, EventArgs.Empty);
					float cFileSize = begiPosition / (float)(1024);
					float TotalFileSize = readBuff.Length / (float)(1024);
					// Example: 512 of 2048 bytes gives 0.5 / 2.0 * 100 = 25%.
					int PercentComplete = (int)Math.Round(cFileSize / TotalFileSize * 100);
					this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + PercentComplete.ToString() + "%", EventArgs.Empty);
					
				}
				
				FileStr = FileStr.Replace("/", "\\");
				// Parent directories under TempPath must exist before FileStream can create the
				// file.
				CreateDirtory(TempPath + FileStr);
				
				//保存下载的文件
				FileStream objFileStream = new FileStream(TempPath + FileStr, FileMode.Create, FileAccess.Write);
				//将读到的流写入文件
				objFileStream.Write(readBuff, 0, readBuff.Length);
				objLocalaSream.Close();
				objStreamReader.Close();
				objFileStream.Close();
				webResp.Close();
			} catch (WebException e) {
				// Only WebException is reported in the row, as its message text.
				this.Invoke(new System.EventHandler(ListViewRef), RowIndex + "|" + e.Message, EventArgs.Empty);
			}
		}
		#endregion'文件下载函数

		/// <summary>
		/// Resolves the base directory (the current directory when TempPath is empty) and appends a
		/// separator, so a base of "C:\tmp" does not match "C:\tmp2\x". Example: "..\x.dll"
		/// resolves above the base and returns false. Any path-parsing exception also returns
		/// false.
		/// </summary>
		private bool IsInsideTempPath(string relativeName)
		{
			try {
				string basePath = Path.GetFullPath(string.IsNullOrEmpty(TempPath) ? "." : TempPath);
				if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
					basePath += Path.DirectorySeparatorChar;
				}
				string target = Path.GetFullPath(TempPath + relativeName);
				return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			} catch (Exception) {
				return false;
			}
		}


		
		public void UpdateComplete(object sender, EventArgs e)
		{
			Startexe();
		}
		//完成startexe
		private void Startexe()
		{
			
            string path2 = AppPath;
            if (Microsoft.VisualBasic.Strings.InStr(path2, "Update", CompareMethod.Binary) > 0)
            {
                path2 = Microsoft.VisualBasic.Strings.Mid(path2, 1, Microsoft.VisualBasic.Strings.InStr(path2, "Update", CompareMethod.Binary) - 1);
            }
            // Starts appName as given, then disposes the form and exits. On failure it shows the
            // error and still exits.
            try
            {
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = appName;
                p.Start();
                
                this.Dispose();
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("软件自动更新完毕,请手动启动应用:" + appName + ex.ToString());
                this.Dispose();
                Application.Exit();
            }
		}
        public void UpdateStart(object sender, EventArgs e)
		{
			// The wait cursor is set through Invoke from the worker; nothing shown here resets it.
			this.Cursor = Cursors.WaitCursor;
		}

		public void ProgressBarMax(object sender, EventArgs e)
		{
			try {
				// The sender carries the new maximum; values that cannot be converted are ignored.
				ProgressBar1.Maximum = Conversions.ToInteger(sender.ToString());
			} catch (Exception ex) {
			}
		}
		public void ProgressBarRef(object sender, EventArgs e)
		{

			try {
				// Val parses the double that DownUpdateFile sends. A value outside the bar's range
				// throws, and that exception is swallowed.
				ProgressBar1.Value = (int)Math.Round(Conversion.Val(sender.ToString()));
			} catch (Exception ex) {
			}

		}
		public void ListViewRef(object sender, EventArgs e)
		{
			try {
				// The sender is "row|text". Only the part before a second '|' is shown, so a
				// message containing '|' is cut short. Negative rows are skipped.
				string[] Arr = sender.ToString().Split('|');
				if (Arr.Length > 1 && (Conversions.ToDouble(Arr[0]) >= 0)) {
					ListView1.Items[Conversions.ToInteger(Arr[0])].SubItems[1].Text = Arr[1];
				}
			} catch (Exception ex) {
			}
		}
		#endregion
	}
}
