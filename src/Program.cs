/*
 * Runs the Main dialog as the program's single-threaded message loop.
 */
using System;
using System.Windows.Forms;

namespace PrerequisiteCheck
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run( new Main() );
		}
	}
}
