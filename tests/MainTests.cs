/*
 * Checks the prerequisite dialog end to end against a simulated machine, described by a text file
 * of lines such as kGpu_ATI=kReady. Each test writes that file, points GPU_STATE_FILE at it, opens
 * Main and pumps messages until the first check has run. It then asserts on controls looked up by
 * name: their text, visibility, icon, link data and the form's height. The OK test instead hands
 * the form to Application.Run and expects the dialog to end that loop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using Timer = System.Windows.Forms.Timer;

namespace PrerequisiteCheck.Tests
{
	// Drives the real dialog under Xvfb; the simulated machine is the state file that GPU_STATE_FILE
	// names (see stubs/).
	public class MainTests: IDisposable
	{
		/// <summary>
		/// Path.GetTempFileName creates an empty file, and xUnit builds a new instance for each
		/// test, so every test has its own file, which Dispose deletes.
		/// </summary>
		private readonly string stateFile = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete( stateFile );
		}

		// Opens the dialog as Program does and waits for the first tick of timerInit.
		private Main open( string state )
		{
			File.WriteAllText( stateFile, state );
			// The variable is process-wide and the file is read again on every availability query.
			// Each test therefore sets it before creating Main, and a later rewrite of the file
			// changes what the next check sees.
			Environment.SetEnvironmentVariable( "GPU_STATE_FILE", stateFile );
			Main form = new Main();
			form.Show();
			// Show alone is not enough, because the dialog is filled from a timer tick. Messages
			// must be pumped before asserting, and labelTitle gaining text marks that tick.
			pumpUntil( () => control( form, "labelTitle" ).Text != "" );
			return form;
		}

		private static void pumpUntil( Func<bool> done )
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Pumps in steps of about 10 ms for at most 5000 ms. A condition that turns true after
			// three passes returns in about 30 ms; one that never does ends in the failing assert
			// below instead of hanging.
			while( !done() && watch.ElapsedMilliseconds < 5000 )
			{
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
			Assert.True( done() );
		}

		private static Control control( Main form, string name )
		{
			// Controls[name] searches only the form's direct children, so a control nested in a
			// panel comes back null and the caller throws.
			return form.Controls[name];
		}

		private static Timer timerCheck( Main form )
		{
			// Reads the private field by reflection; if the field is renamed, GetField returns
			// null and the GetValue call throws.
			return (Timer)typeof( Main ).GetField( "timerCheck", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( form );
		}

		private static void assertIcon( Bitmap expected, Main form, string pictureBox )
		{
			// Only the top-left pixel of each bitmap is compared, which tells Ok from Warning as
			// long as the two icons differ at that pixel.
			Assert.Equal( expected.GetPixel( 0, 0 ), ( (Bitmap)( (PictureBox)control( form, pictureBox ) ).Image ).GetPixel( 0, 0 ) );
		}

		private static object linkData( Main form, string link )
		{
			return ( (LinkLabel)control( form, link ) ).Links[0].LinkData;
		}

		[Fact]
		public void StartRunsTheCheckOnTheFirstTickAndNvidiaReadyEndsAtTheDriverRow()
		{
			using( Main form = open( "kGpu_CUDA=kReady\n" ) )
			{
				Assert.Equal( StringResources.GpuPrerequisiteCheck, form.Text );
				Assert.Equal( StringResources.PrerequisiteCheck, control( form, "labelTitle" ).Text );
				Assert.Equal( string.Format( StringResources.GpuAccelerationIsSupported_template, "NVIDIA" ), control( form, "labelShortStatus" ).Text );
				Assert.Equal( string.Format( StringResources.DriversUpToDate_template, "NVIDIA" ), control( form, "labelDriverInfo" ).Text );
				assertIcon( Properties.Resources.Ok, form, "pictureBoxDriverStatus" );
				Assert.False( control( form, "labelAmdCodecsInfo" ).Visible );
				Assert.False( control( form, "labelCodecPackInfo" ).Visible );
				// The expected height is the bottom of the last shown row plus 118 pixels, so a
				// driver row ending at 200 means a form 318 high.
				Assert.Equal( control( form, "labelDriverInfo" ).Bottom + 118, form.Height );
			}
		}

		[Fact]
		public void NoGpuShowsTheWarningWithoutRowsOrNote()
		{
			// An empty state file matches no GPU, so every query answers kNoGPUsFound.
			using( Main form = open( "" ) )
			{
				Assert.Equal( StringResources.GpuAccelerationNotSupported + " " + StringResources.AccelerationNotAvailable, control( form, "labelShortStatus" ).Text );
				assertIcon( Properties.Resources.Warning, form, "pictureBoxStatus" );
				Assert.False( control( form, "labelDriverInfo" ).Visible );
				Assert.False( control( form, "linkLabelDriverDownload" ).Visible );
				Assert.False( control( form, "labelAmdCodecsInfo" ).Visible );
				Assert.Equal( "", control( form, "labelNote" ).Text );
				Assert.Equal( control( form, "labelShortStatus" ).Bottom + 118, form.Height );
			}
		}

		[Fact]
		public void UnsupportedNvidiaFallsBackToAtiAndShowsItsDriverDownload()
		{
			// kGpu_CUDA is unsupported, so the dialog is expected to report the kGpu_ATI line
			// instead.
			using( Main form = open( "kGpu_CUDA=kUnsupported\nkGpu_ATI=kNoDriverFound\n" ) )
			{
				Assert.Equal( string.Format( StringResources.GpuAccelerationIsSupported_template, "ATI" ), control( form, "labelShortStatus" ).Text );
				Assert.Equal( string.Format( StringResources.DriversNotUpToDate_template, "ATI" ), control( form, "labelDriverInfo" ).Text );
				assertIcon( Properties.Resources.Warning, form, "pictureBoxDriverStatus" );
				Assert.True( control( form, "linkLabelDriverDownload" ).Visible );
				Assert.Equal( "http://www2.ati.com/drivers/auto/amddriverdownloader.exe", linkData( form, "linkLabelDriverDownload" ) );
				Assert.False( control( form, "labelAmdCodecsInfo" ).Visible );
				Assert.NotEqual( "", control( form, "labelNote" ).Text );
				// A shown note adds 35 pixels: 153 here, against 118 when labelNote is empty.
				Assert.Equal( control( form, "labelDriverInfo" ).Bottom + 153, form.Height );
			}
		}

		[Fact]
		public void MissingAmdCodecsShowTheirRowWithItsDownload()
		{
			// With kNoAmdCodecs the driver row is fine and only the labelAmdCodecsInfo row warns,
			// while the codec pack row stays hidden.
			using( Main form = open( "kGpu_ATI=kNoAmdCodecs\n" ) )
			{
				Assert.Equal( string.Format( StringResources.DriversUpToDate_template, "ATI" ), control( form, "labelDriverInfo" ).Text );
				Assert.False( control( form, "linkLabelDriverDownload" ).Visible );
				Assert.Equal( string.Format( StringResources.CodecPackOutOfDate_template, "AMD Codecs" ), control( form, "labelAmdCodecsInfo" ).Text );
				assertIcon( Properties.Resources.Warning, form, "pictureBoxAmdCodecsStatus" );
				Assert.True( control( form, "linkLabelAmdCodecsDownload" ).Visible );
				Assert.False( control( form, "labelCodecPackInfo" ).Visible );
			}
		}

		[Fact]
		public void MissingCodecPackShowsItsRowAndThe64BitNoteOnlyForKLite32()
		{
			using( Main form = open( "kGpu_ATI=kNoKLite32\n" ) )
			{
				Label pack = (Label)control( form, "labelCodecPackInfo" );
				Control note = control( form, "labelKLite64Info" );
				Assert.Equal( string.Format( StringResources.CodecPackOutOfDate_template, "KLite" ), pack.Text );
				Assert.True( control( form, "linkLabelOpenFreeCodecPackDownloadPage" ).Visible );
				assertIcon( Properties.Resources.Ok, form, "pictureBoxAmdCodecsStatus" );
				assertIcon( Properties.Resources.Warning, form, "pictureBoxCodecPackStatus" );
				Assert.True( note.Visible );
				Assert.Equal( StringResources.KLite64Note, note.Text );
				Assert.Equal( new Point( pack.Left, pack.Bottom ), note.Location );
			}
			using( Main form = open( "kGpu_ATI=kNoKLite\n" ) )
			{
				Assert.True( control( form, "labelCodecPackInfo" ).Visible );
				Assert.False( control( form, "labelKLite64Info" ).Visible );
			}
		}

		[Fact]
		public void AtiReadyShowsTheCodecRowsAllOk()
		{
			using( Main form = open( "kGpu_ATI=kReady\n" ) )
			{
				Assert.Equal( string.Format( StringResources.CodecPackUpToDate_template, "AMD Codecs" ), control( form, "labelAmdCodecsInfo" ).Text );
				Assert.Equal( string.Format( StringResources.CodecPackUpToDate_template, "KLite" ), control( form, "labelCodecPackInfo" ).Text );
				assertIcon( Properties.Resources.Ok, form, "pictureBoxCodecPackStatus" );
				Assert.False( control( form, "linkLabelOpenFreeCodecPackDownloadPage" ).Visible );
				Assert.Equal( "", control( form, "labelNote" ).Text );
				// With every row ready there is no note, so the height is again the last row's
				// bottom plus 118.
				Assert.Equal( control( form, "labelCodecPackInfo" ).Bottom + 118, form.Height );
			}
		}

		// No link handler is called: under Mono 6.8 Process.Start can't open a URL.
		[Fact]
		public void LinksCarryTheirAddressesAndPollingRedrawsOnAChangeOfState()
		{
			using( Main form = open( "kGpu_CUDA=kNoDriverFound\n" ) )
			{
				Assert.Equal( "http://www.nvidia.com/Download/Scan.aspx?lang=en-us", linkData( form, "linkLabelDriverDownload" ) );
				// Link data is read whether or not each row is shown, so every link is expected to
				// carry its address after the first check.
				Assert.Equal( "http://www2.ati.com/drivers/12-6_vista_win7_32-64_xcode.exe", linkData( form, "linkLabelAmdCodecsDownload" ) );
				Assert.Equal( "http://www.vendor.example/r/FreeCodecPack.html", linkData( form, "linkLabelOpenFreeCodecPackDownloadPage" ) );
				Assert.Equal( "http://www.vendor.example/r/FreeCodecPack.html", linkData( form, "linkFreeKLite" ) );

				Timer polling = timerCheck( form );
				polling.Start();
				File.WriteAllText( stateFile, "kGpu_CUDA=kReady\n" );
				// The timer is expected to switch itself off once a check sees the changed state,
				// and the labels are read only after that.
				pumpUntil( () => !polling.Enabled );
				Assert.Equal( string.Format( StringResources.DriversUpToDate_template, "NVIDIA" ), control( form, "labelDriverInfo" ).Text );
				Assert.False( control( form, "linkLabelDriverDownload" ).Visible );
			}
		}

		[Fact]
		public void EveryToggleOfTheCheckBoxWritesShowPrerequisiteForm()
		{
			using( Main form = open( "" ) )
			{
				CheckBox showAgain = (CheckBox)control( form, "checkBoxShowAgain" );
				string name = Defs.PN.ShowPrerequisiteForm.ToString();
				// Expecting 1 and then 0 assumes the box starts unchecked in this state. Each
				// assignment raises the change, which is expected to write the value.
				foreach( int expected in new[] { 1, 0 } )
				{
					showAgain.Checked = !showAgain.Checked;
					// GetValue returns the stored value boxed, so the comparison with an int holds
					// only if a DWORD number was written.
					using( RegistryKey key = Registry.CurrentUser.OpenSubKey( Programs.GetRegKey( Programs.ID.Manager ) ) )
					{
						Assert.Equal( expected, key.GetValue( name ) );
					}
				}
			}
		}

		[Fact]
		public void OkStopsPollingAndEndsTheProgram()
		{
			// No using block here, because Application.Run below takes this form as its main form
			// and returns when it closes.
			Main form = open( "kGpu_CUDA=kNoDriverFound\n" );
			Button ok = (Button)control( form, "btnOk" );
			Assert.Same( ok, form.AcceptButton );
			Assert.Same( ok, form.CancelButton );

			Timer polling = timerCheck( form );
			polling.Start();
			bool pollingWhenClosing = true;
			// Captures the timer's state at the moment closing starts, which shows whether OK
			// stopped polling before the dialog went away.
			form.FormClosing += ( sender, e ) => pollingWhenClosing = polling.Enabled;
			// Should OK not end the program, this closes the dialog so that Run returns.
			bool endedByOk = true;
			Timer guard = new Timer { Interval = 5000 };
			guard.Tick += ( sender, e ) => { endedByOk = false; form.Close(); };
			guard.Start();

			// BeginInvoke queues the click so that it runs inside the loop Application.Run starts
			// on the next line; a direct call would run before that loop exists.
			form.BeginInvoke( (Action)ok.PerformClick );
			Application.Run( form );
			guard.Dispose();
			// endedByOk stays true only if the loop ended before the guard's 5000 ms tick.
			Assert.True( endedByOk );
			Assert.False( pollingWhenClosing );
		}
	}
}
