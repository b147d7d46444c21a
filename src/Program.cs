/*
 * Parses the command-line arguments into EditEnvironment.bootOptions. If parsing fails, it shows
 * the parser's error text in a message box and exits with code 1. Otherwise it runs the main form
 * and saves user settings once that form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;

using CommandLine;

namespace MapEditor
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			EditEnvironment.bootOptions = new Options();
			// Collects the parser's error messages so they can be shown in a dialog, since a
			// Windows Forms app has no visible console.
			StringWriter errStream = new StringWriter();
			ICommandLineParser cmdln = new CommandLineParser(new CommandLineParserSettings(errStream));
			if (!cmdln.ParseArguments(args, EditEnvironment.bootOptions)) {
				System.Windows.Forms.MessageBox.Show(errStream.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Environment.Exit(1);
            }

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
			// Runs only after Application.Run returns, that is, after the main form has closed.
			MapEditor.Properties.Settings.Default.Save();
		}
	}
}
