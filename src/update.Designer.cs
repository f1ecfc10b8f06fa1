using System.Runtime.CompilerServices;

namespace PelvaTia
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class update : global::System.Windows.Forms.Form
	{
		private string AppPath;
		private string XmlFilePath;
		private string appName;
		private System.Xml.XmlDocument UpDateXml;
		private string Url;
		private string Domain;
		private string TempPath;
		private object currentName;

		// Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.
		// Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(update));
			this.GroupBox1 = new global::System.Windows.Forms.GroupBox();
			this.Label1 = new global::System.Windows.Forms.Label();
			this.Button1 = new global::System.Windows.Forms.Button();
			this.Button2 = new global::System.Windows.Forms.Button();
			this.ListView1 = new global::System.Windows.Forms.ListView();
			this.ColumnHeader1 = new global::System.Windows.Forms.ColumnHeader();
			this.ColumnHeader3 = new global::System.Windows.Forms.ColumnHeader();
			this.ProgressBar1 = new global::System.Windows.Forms.ProgressBar();
			this.LogoPictureBox = new global::System.Windows.Forms.PictureBox();
			this.Timer1 = new global::System.Windows.Forms.Timer(components);
			this.BackgroundWorker1 = new global::System.ComponentModel.BackgroundWorker();
			this.BackgroundWorker2 = new global::System.ComponentModel.BackgroundWorker();
			this.GroupBox1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.LogoPictureBox).BeginInit();
			this.SuspendLayout();
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Controls.Add(this.Button1);
			this.GroupBox1.Controls.Add(this.Button2);
			this.GroupBox1.Controls.Add(this.ListView1);
			this.GroupBox1.Controls.Add(this.ProgressBar1);
			this.GroupBox1.Location = new global::System.Drawing.Point(164, 10);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Padding = new global::System.Windows.Forms.Padding(8, 3, 8, 3);
			this.GroupBox1.Size = new global::System.Drawing.Size(553, 290);
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "文件列表";
			//
			//Label1
			//
			this.Label1.Location = new global::System.Drawing.Point(8, 232);
			this.Label1.Name = "Label1";
			this.Label1.Size = new global::System.Drawing.Size(534, 29);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "正在更新 ";
			this.Label1.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			//
			//Button1
			//
			this.Button1.Location = new global::System.Drawing.Point(386, 262);
			this.Button1.Name = "Button1";
			this.Button1.Size = new global::System.Drawing.Size(75, 23);
			this.Button1.TabIndex = 3;
			this.Button1.Text = "重试";
			this.Button1.UseVisualStyleBackColor = true;
			//
			//Button2
			//
			this.Button2.Location = new global::System.Drawing.Point(467, 262);
			this.Button2.Name = "Button2";
			this.Button2.Size = new global::System.Drawing.Size(75, 23);
			this.Button2.TabIndex = 4;
			this.Button2.Text = "取消";
			this.Button2.UseVisualStyleBackColor = true;
			//
			//ListView1
			//
			this.ListView1.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
			this.ColumnHeader1,
			this.ColumnHeader3
		});
			this.ListView1.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.ListView1.Font = new global::System.Drawing.Font("宋体", 9, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)134));
			this.ListView1.HideSelection = false;
			this.ListView1.Location = new global::System.Drawing.Point(8, 17);
			this.ListView1.Name = "ListView1";
			this.ListView1.Size = new global::System.Drawing.Size(537, 139);
			this.ListView1.TabIndex = 1;
			this.ListView1.UseCompatibleStateImageBehavior = false;
			this.ListView1.View = global::System.Windows.Forms.View.Details;
			//
			//ColumnHeader1
			//
			this.ColumnHeader1.Text = "文件名";
			this.ColumnHeader1.Width = 213;
			//
			//ColumnHeader3
			//
			this.ColumnHeader3.Text = "进度";
			this.ColumnHeader3.Width = 123;
			//
			//ProgressBar1
			//
			this.ProgressBar1.Location = new global::System.Drawing.Point(8, 188);
			this.ProgressBar1.Name = "ProgressBar1";
			this.ProgressBar1.Size = new global::System.Drawing.Size(537, 18);
			this.ProgressBar1.TabIndex = 0;
			//
			//LogoPictureBox
			//
			this.LogoPictureBox.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
			this.LogoPictureBox.Dock = global::System.Windows.Forms.DockStyle.Left;
			this.LogoPictureBox.Location = new global::System.Drawing.Point(10, 10);
			this.LogoPictureBox.Name = "LogoPictureBox";
			this.LogoPictureBox.Size = new global::System.Drawing.Size(148, 284);
			this.LogoPictureBox.TabIndex = 2;
			this.LogoPictureBox.TabStop = false;
			//
			//Timer1
			//
			this.Timer1.Enabled = true;
			this.Timer1.Interval = 1000;
			//
			//update
			//
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(722, 304);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.LogoPictureBox);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "update";
			this.Padding = new global::System.Windows.Forms.Padding(10);
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SMIA自动更新";
			this.GroupBox1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.LogoPictureBox).EndInit();
			this.ResumeLayout(false);

		}
		internal virtual global::System.Windows.Forms.GroupBox GroupBox1 {
			get { return _GroupBox1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _GroupBox1 = value; }
		}
		private global::System.Windows.Forms.GroupBox _GroupBox1;

		internal virtual global::System.Windows.Forms.ProgressBar ProgressBar1 {
			get { return _ProgressBar1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ProgressBar1 = value; }
		}
		private global::System.Windows.Forms.ProgressBar _ProgressBar1;

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader1 {
			get { return _ColumnHeader1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ColumnHeader1 = value; }
		}
		private global::System.Windows.Forms.ColumnHeader _ColumnHeader1;

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader3 {
			get { return _ColumnHeader3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ColumnHeader3 = value; }
		}
		private global::System.Windows.Forms.ColumnHeader _ColumnHeader3;

		internal virtual global::System.Windows.Forms.Label Label1 {
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label1 = value; }
		}
		private global::System.Windows.Forms.Label _Label1;

		internal virtual global::System.Windows.Forms.Button Button1 {
			get { return _Button1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				global::System.EventHandler Button1_ClickEventHandler = Button1_Click;
				if (_Button1 != null) {
					_Button1.Click -= Button1_ClickEventHandler;
				}
				_Button1 = value;
				if (_Button1 != null) {
					_Button1.Click += Button1_ClickEventHandler;
				}
			}
		}
		private global::System.Windows.Forms.Button _Button1;

		internal virtual global::System.Windows.Forms.Button Button2 {
			get { return _Button2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				global::System.EventHandler Button2_ClickEventHandler = Button2_Click;
				if (_Button2 != null) {
					_Button2.Click -= Button2_ClickEventHandler;
				}
				_Button2 = value;
				if (_Button2 != null) {
					_Button2.Click += Button2_ClickEventHandler;
				}
			}
		}
		private global::System.Windows.Forms.Button _Button2;

		internal virtual global::System.Windows.Forms.PictureBox LogoPictureBox {
			get { return _LogoPictureBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LogoPictureBox = value; }
		}
		private global::System.Windows.Forms.PictureBox _LogoPictureBox;

		internal virtual global::System.Windows.Forms.Timer Timer1 {
			get { return _Timer1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				global::System.EventHandler Timer1_TickEventHandler = Timer1_Tick;
				if (_Timer1 != null) {
					_Timer1.Tick -= Timer1_TickEventHandler;
				}
				_Timer1 = value;
				if (_Timer1 != null) {
					_Timer1.Tick += Timer1_TickEventHandler;
				}
			}
		}
		private global::System.Windows.Forms.Timer _Timer1;

		internal virtual global::System.ComponentModel.BackgroundWorker BackgroundWorker1 {
			get { return _BackgroundWorker1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				global::System.ComponentModel.DoWorkEventHandler BackgroundWorker1_DoWorkEventHandler = BackgroundWorker1_DoWork;
				if (_BackgroundWorker1 != null) {
					_BackgroundWorker1.DoWork -= BackgroundWorker1_DoWorkEventHandler;
				}
				_BackgroundWorker1 = value;
				if (_BackgroundWorker1 != null) {
					_BackgroundWorker1.DoWork += BackgroundWorker1_DoWorkEventHandler;
				}
			}
		}
		private global::System.ComponentModel.BackgroundWorker _BackgroundWorker1;

		public virtual global::System.Windows.Forms.ListView ListView1 {
			get { return _ListView1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ListView1 = value; }
		}
		private global::System.Windows.Forms.ListView _ListView1;

		internal virtual global::System.ComponentModel.BackgroundWorker BackgroundWorker2 {
			get { return _BackgroundWorker2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _BackgroundWorker2 = value; }
		}
		private global::System.ComponentModel.BackgroundWorker _BackgroundWorker2;
	}
}
