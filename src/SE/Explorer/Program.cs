using System;
using System.IO;
using System.Windows.Forms;

namespace SE.Explorer
{
	/// <summary>
	/// The start: loads the options, runs the main window, saves the options.
	/// </summary>
	public static class Program
	{
		// The settings file, beside the executable
		public static string OptionsFile
		{
			get { return Path.Combine(Application.StartupPath, "SE-Explorer.xml"); }
		}

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// a missing or bad file leaves the defaults
			SE.Explorer.Classes.Options.Main.FromXmlFile(OptionsFile);

			if(SE.Explorer.Classes.Options.Main.ApplicationOnlyOneInstance && !SE.Classes.SingleInstance.Detector.IsInstanceFirst())
				return;

			SE.Controls.Strips.Common.SetCurrentStyleAndColor(SE.Explorer.Classes.Options.Main.InterfaceButtonsStyle, SE.Explorer.Classes.Options.Main.InterfaceButtonsColors);

			Application.Run(new SE.Explorer.Forms.FormMain());

			SE.Explorer.Classes.Options.Main.ToXmlFile(OptionsFile);
		}
	}
}
