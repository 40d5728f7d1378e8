using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Sfwupd
{
    [DesignerGenerated()]
    public class Form1 : Form
    {
        public Form1()
        {
            Load += Form1_Load;
            _host = "ftp.updates.example";
            _username = "<FTP_USERNAME>";
            _password = "<FTP_PASSWORD>";
            _serverDir = "/QIBM/ProdData/HTTP/Public/HTTPSVR/HTML";
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (My.MyProject.Application.CommandLineArgs.Count != 0)
            {
                _filename = My.MyProject.Application.CommandLineArgs[0];
                getUpdates(_filename);
            }
        }


        string _host;
        string _username;
        string _password;
        string _serverDir;
        string _filename;
        int _filesize;

        private System.ComponentModel.IContainer components;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ProgressBar")]
        private System.Windows.Forms.ProgressBar _ProgressBar;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("LabelStatus")]
        private System.Windows.Forms.Label _LabelStatus;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ButtonDownload")]
        private System.Windows.Forms.Button _ButtonDownload;

        private void getUpdates(string progName)
        {
            try
            {
                _filename = progName == null ? null : progName.Replace("\r", string.Empty).Replace("\n", string.Empty);
                StreamWriter writer1 = new StreamWriter(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\ftp1.bat", false);

                writer1.WriteLine(string.Format("ftp -s:\"{0}\\ftps.txt\" > \"{0}\\ftplog.txt\"", My.MyProject.Computer.FileSystem.SpecialDirectories.Temp));
                writer1.Flush();
                writer1.Close();
                StreamWriter writer = new StreamWriter(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\ftps.txt", false);
                writer.WriteLine("open " + _host);
                writer.WriteLine(_username);
                writer.WriteLine(_password);
                writer.WriteLine(string.Format("cd {0}", _serverDir));
                writer.WriteLine("prompt");
                writer.WriteLine(string.Format("lcd {0}", My.MyProject.Computer.FileSystem.SpecialDirectories.Temp));
                writer.WriteLine(string.Format("get {0}", _filename));
                writer.WriteLine("close");
                writer.WriteLine("quit");
                writer.Flush();
                writer.Close();
                Process process1 = new Process();
                ProcessStartInfo info1 = new ProcessStartInfo();
                info1.FileName = My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\ftp1.bat";
                info1.WindowStyle = ProcessWindowStyle.Hidden;
                process1.StartInfo = info1;
                process1.Start();
                System.Threading.Thread.Sleep(450);
                Process[] processes = Process.GetProcessesByName("ftp");
                bool ftpEnded = false;
                int passes = 0;
                while (true)
                {
                    if (processes.Count() == 0)
                    {
                        ftpEnded = true;
                        break;
                    }
                    System.Threading.Thread.Sleep(350);
                    processes = Process.GetProcessesByName("ftp");
                    ++passes;
                    if (passes > 3)
                        break;
                }
                try
                {
                    File.Delete(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\ftp1.bat");
                }
                catch (Exception)
                {
                    ProjectData.ClearProjectError();
                }
                try
                {
                    File.Delete(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp + "\\ftps.txt");
                }
                catch (Exception)
                {
                    ProjectData.ClearProjectError();
                }
                if (!ftpEnded)
                    return;
                if (File.Exists(string.Format("{0}\\{1}", My.MyProject.Computer.FileSystem.SpecialDirectories.Temp, _filename)))
                    DownloadComplete();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        private void DownloadComplete()
        {
            try
            {
                string source = string.Format("{0}\\{1}", My.MyProject.Computer.FileSystem.SpecialDirectories.Temp, _filename);
                string destination = string.Format("{0}\\{1}", My.MyProject.Application.Info.DirectoryPath, _filename);
                if (File.Exists(destination))
                    File.Delete(destination);
                if (File.Exists(source))
                    File.Move(source, destination);
                MessageBox.Show("Update Successful", "Update Succesful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            try
            {
                string folderName = new FileInfo(My.MyProject.Application.Info.DirectoryPath + "\\sfwupd.exe").Directory.Name;
                getUpdates(folderName != "Export" ? "LorbeTorRepete.exe" : "LorbeTorRepete.exe");
            }
            catch (Exception)
            {
                ProjectData.ClearProjectError();
            }
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            ProgressBar = new System.Windows.Forms.ProgressBar();
            LabelStatus = new System.Windows.Forms.Label();
            ButtonDownload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // ProgressBar
            //
            ProgressBar.Location = new System.Drawing.Point(36, 97);
            ProgressBar.Maximum = 500;
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Size = new System.Drawing.Size(191, 23);
            ProgressBar.TabIndex = 0;
            //
            // LabelStatus
            //
            LabelStatus.AutoSize = true;
            LabelStatus.Location = new System.Drawing.Point(45, 123);
            LabelStatus.Name = "LabelStatus";
            LabelStatus.Size = new System.Drawing.Size(38, 13);
            LabelStatus.TabIndex = 1;
            LabelStatus.Text = "Ready";
            //
            // ButtonDownload
            //
            ButtonDownload.Location = new System.Drawing.Point(36, 49);
            ButtonDownload.Name = "ButtonDownload";
            ButtonDownload.Size = new System.Drawing.Size(132, 23);
            ButtonDownload.TabIndex = 2;
            ButtonDownload.Text = "Download Updates";
            ButtonDownload.UseVisualStyleBackColor = true;
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(261, 194);
            this.Controls.Add(ButtonDownload);
            this.Controls.Add(LabelStatus);
            this.Controls.Add(ProgressBar);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "Form1";
            Text = "Software Updater";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal virtual System.Windows.Forms.ProgressBar ProgressBar
        {
            get
            {
                return _ProgressBar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ProgressBar = value;
            }
        }

        internal virtual System.Windows.Forms.Label LabelStatus
        {
            get
            {
                return _LabelStatus;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelStatus = value;
            }
        }

        internal virtual System.Windows.Forms.Button ButtonDownload
        {
            get
            {
                return _ButtonDownload;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = ButtonDownload_Click;
                if (_ButtonDownload != null)
                    _ButtonDownload.Click -= handler;
                _ButtonDownload = value;
                if (_ButtonDownload != null)
                    _ButtonDownload.Click += handler;
            }
        }
    }
}
