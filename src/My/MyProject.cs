/*
 * Starts a Windows Forms program through the Visual Basic application framework: Main hands the
 * arguments to the shared MyApplication, whose Run calls OnCreateMainForm to get Form1.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace Sfwupd.My
{
    internal static class MyProject
    {
        internal static MyApplication Application { get; } = new MyApplication();

        internal static Computer Computer { get; } = new Computer();
    }

    internal class MyApplication : WindowsFormsApplicationBase
    {
        public MyApplication()
        {
            SaveMySettingsOnExit = true;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread()]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        /// <summary>
        /// Run calls this before it shows the main form.
        /// </summary>
        protected override void OnCreateMainForm()
        {
            MainForm = new Form1();
        }
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
