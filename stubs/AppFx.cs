// Stand-in for the maker's application framework (AlnoZa.AppFx), which can't be had: only the
// members that src/ uses.
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace AlnoZa.AppFx
{
	public class BrareniaMain: Form
	{
		public static bool RestoreCultureIsNecessary = true;

		protected LocalizationManager locMgr = new LocalizationManager();

		protected float dpiX
		{
			get { using( Graphics graphics = CreateGraphics() ) { return graphics.DpiX; } }
		}
	}

	public class LocalizationManager
	{
		// Sets the UI culture (null keeps the current one) and applies each open form's localized
		// resources again.
		public void ApplyCultureForAll( CultureInfo culture )
		{
			if( culture != null )
			{
				Thread.CurrentThread.CurrentUICulture = culture;
			}

			foreach( Form form in Application.OpenForms )
			{
				ComponentResourceManager resources = new ComponentResourceManager( form.GetType() );
				resources.ApplyResources( form, "$this" );
				foreach( Control control in form.Controls )
				{
					resources.ApplyResources( control, control.Name );
				}
			}
		}
	}

	public static class Programs
	{
		public enum ID { Manager }

		public static string GetRegKey( ID id )
		{
			return @"Software\AlnoZa\" + id;
		}
	}
}
