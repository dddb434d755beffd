/*
 * A dialog that checks whether GPU-accelerated transcoding can run on this machine and shows what
 * is missing. Load applies the culture and starts a one-shot timer, so the probe runs after Load
 * returns. checkGpu picks CUDA or ATI, stores gpu and gpuState, attaches the matching driver URL
 * and passes the state to showState, which sets each row's text, icon and visibility and resizes
 * the form. Clicking the driver, AMD codec or codec pack link opens its URL and starts a
 * one-second poll that queries availability for the stored gpu and redraws when the state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlnoZa.AppFx;
using AlnoZa.Utils;
using AlnoZa.VideoFileToIPOD_EXTERN;

namespace PrerequisiteCheck
{
	public partial class Main: BrareniaMain
	{
		/// <summary>
		/// Each URL is stored as a link's LinkData and read back by the click handlers; the two
		/// driver URLs are attached only in checkGpu, once the vendor is known.
		/// </summary>
		private const string ATI_DRIVER_URL    = "http://www2.ati.com/drivers/auto/amddriverdownloader.exe";
		private const string NVIDIA_DRIVER_URL = "http://www.nvidia.com/Download/Scan.aspx?lang=en-us";
		private const string AMD_CODECS_URL    = "http://www2.ati.com/drivers/12-6_vista_win7_32-64_xcode.exe";
		/// <summary>
		/// Shared by two links, linkLabelOpenFreeCodecPackDownloadPage and linkFreeKLite, so both
		/// open the same page.
		/// </summary>
		private const string CODEC_PACK_URL    = "http://www.vendor.example/r/FreeCodecPack.html";

		public Main()
		{
			BrareniaMain.RestoreCultureIsNecessary = false;
			InitializeComponent();
			// The third argument becomes the link's LinkData, which the LinkClicked handlers cast
			// to string and pass to Process.Start.
			linkLabelAmdCodecsDownload.Links.Add( 0, AMD_CODECS_URL.Length, AMD_CODECS_URL );
			linkLabelOpenFreeCodecPackDownloadPage.Links.Add( 0, CODEC_PACK_URL.Length, CODEC_PACK_URL );
			linkFreeKLite.Links.Add( 0, CODEC_PACK_URL.Length, CODEC_PACK_URL );
		}

		/// <summary>
		/// Runs once when the form loads; the GPU probe is left to timerInit rather than run here.
		/// </summary>
		private void Form_Load( Object sender, EventArgs e )
		{
			locMgr.ApplyCultureForAll( null );

			initialHeight = Height;

			timerInit.Enabled = true;
		}

		private void timerInit_Tick( Object sender, EventArgs e )
		{
			// Disabled before probing, so the probe runs only once even though the timer would
			// keep ticking.
			timerInit.Enabled = false;
			checkGpu();
		}

		// Looks for an NVIDIA GPU first, then for an ATI one, and shows the result.
		private bool checkGpu()
		{
			// Reset first, so gpu stays kGpu_None if neither vendor is accepted below.
			gpu      = EGpuTranscoder.kGpu_None;
			gpuState = SystemHelper.GetTranscoderAvailability( EGpuTranscoder.kGpu_CUDA );

			// CUDA is accepted for every state except these three, including kNoDriverFound and
			// kReady, so a present card with an old driver still selects NVIDIA.
			if(    gpuState != SystemHelper.ETranscoderAvailability.kNoGPUsFound
			    && gpuState != SystemHelper.ETranscoderAvailability.kUnsupported
			    && gpuState != SystemHelper.ETranscoderAvailability.kUnknown )
			{
				gpu = EGpuTranscoder.kGpu_CUDA;
				linkLabelDriverDownload.Links.Add( 0, NVIDIA_DRIVER_URL.Length, NVIDIA_DRIVER_URL );
			}
			else
			{
				gpuState = SystemHelper.GetTranscoderAvailability( EGpuTranscoder.kGpu_ATI );

				// Unlike the CUDA test, kNoGPUsFound is not excluded here. If no ATI card is
				// found, gpu becomes kGpu_ATI, and the dialog shows the ATI result as "not
				// supported".
				if(    gpuState != SystemHelper.ETranscoderAvailability.kUnsupported
				    && gpuState != SystemHelper.ETranscoderAvailability.kUnknown )
				{
					gpu = EGpuTranscoder.kGpu_ATI;
					linkLabelDriverDownload.Links.Add( 0, ATI_DRIVER_URL.Length, ATI_DRIVER_URL );
				}
			}

			// When CUDA was rejected, this passes the ATI result, not the CUDA one.
			showState( gpuState );

			// True only for kReady; timerInit_Tick, its caller here, discards the value.
			return gpuState == SystemHelper.ETranscoderAvailability.kReady;
		}

		private String getGpuSupportedText()
		{
			// Any gpu other than kGpu_ATI, kGpu_None included, is named NVIDIA.
			return string.Format( StringResources.GpuAccelerationIsSupported_template, gpu == EGpuTranscoder.kGpu_ATI ? "ATI" : "NVIDIA" );
		}

		/// <summary>
		/// Sets the form height from the bottom of the last visible row plus a margin: 118 px with
		/// no note, 153 with one.
		/// </summary>
		private void adjustHeight( Label lastLabel )
		{
			// Example: lastLabel.Bottom 200 and an empty labelNote give 318.
			int height = lastLabel.Bottom + ( string.IsNullOrEmpty( labelNote.Text ) ? 118 : 153 );

			// Changes under 5 px are ignored, so a form already 320 high stays at 320 when 318 is
			// computed.
			if( Math.Abs( height - Height ) > 4 )
			{
				Height = height;
			}
		}

		/// <summary>
		/// Each case sets the rows it uses and hides the ones below it, so calling this again on a
		/// new state redraws the dialog in place. States with no case only update the two titles.
		/// </summary>
		private void showState( SystemHelper.ETranscoderAvailability state )
		{
			Text = StringResources.GpuPrerequisiteCheck;
			labelTitle.Text = StringResources.PrerequisiteCheck;

			switch( state )
			{
				case SystemHelper.ETranscoderAvailability.kNoGPUsFound:
				case SystemHelper.ETranscoderAvailability.kUnsupported:
				case SystemHelper.ETranscoderAvailability.kUnknown:
				{
					int offset;
					// Both branches set the same text; only the icon's vertical offset depends on
					// DPI: +1 above 96 DPI, -4 otherwise.
					if( dpiX > 96f )
					{
						labelShortStatus.Text = string.Format( "{0} {1}", StringResources.GpuAccelerationNotSupported, StringResources.AccelerationNotAvailable );
						offset = 1;
					}
					else
					{
						labelShortStatus.Text = string.Format( "{0} {1}", StringResources.GpuAccelerationNotSupported, StringResources.AccelerationNotAvailable );
						offset = -4;
					}

					pictureBoxStatus.Image = Properties.Resources.Warning;
					// Centres the icon on the label and then shifts it. Example: label Top 100 and
					// Height 20, icon Height 32, gives 100 - 6 = 94, then 95 or 90.
					pictureBoxStatus.Top = labelShortStatus.Top - ( pictureBoxStatus.Height - labelShortStatus.Height ) / 2 + offset;

					labelDriverInfo.Visible = false;
					linkLabelDriverDownload.Visible = false;
					pictureBoxDriverStatus.Visible = false;
					labelAmdCodecsInfo.Visible = false;
					linkLabelAmdCodecsDownload.Visible = false;
					pictureBoxAmdCodecsStatus.Visible = false;
					labelKLite64Info.Visible = false;
					// With the note empty, adjustHeight uses the smaller 118 px margin.
					labelNote.Text = "";

					adjustHeight( labelShortStatus );
					break;
				}
				// Hardware is fine but the driver needs updating: the driver row shows a warning
				// and the download link, and the rows below it are hidden.
				case SystemHelper.ETranscoderAvailability.kNoDriverFound:
				{
					labelShortStatus.AutoSize = true;
					labelShortStatus.Text = getGpuSupportedText();
					pictureBoxStatus.Image = Properties.Resources.Ok;

					labelDriverInfo.Text = string.Format( StringResources.DriversNotUpToDate_template, gpu == EGpuTranscoder.kGpu_ATI ? "ATI" : "NVIDIA" );
					labelDriverInfo.Visible = true;
					linkLabelDriverDownload.Visible = true;
					pictureBoxDriverStatus.Image = Properties.Resources.Warning;
					pictureBoxDriverStatus.Visible = true;
					pictureBoxDriverStatus.Top = labelDriverInfo.Top - ( pictureBoxDriverStatus.Height - labelDriverInfo.Height ) / 2;

					labelAmdCodecsInfo.Visible = false;
					linkLabelAmdCodecsDownload.Visible = false;
					pictureBoxAmdCodecsStatus.Visible = false;
					labelCodecPackInfo.Visible = false;
					linkLabelOpenFreeCodecPackDownloadPage.Visible = false;
					pictureBoxCodecPackStatus.Visible = false;
					labelKLite64Info.Visible = false;

					adjustHeight( labelDriverInfo );
					break;
				}
				// Driver is fine but the AMD codecs are missing: the codec row shows a warning and
				// its download link.
				case SystemHelper.ETranscoderAvailability.kNoAmdCodecs:
				{
					labelShortStatus.AutoSize = true;
					labelShortStatus.Text = getGpuSupportedText();
					pictureBoxStatus.Image = Properties.Resources.Ok;

					labelDriverInfo.Text = string.Format( StringResources.DriversUpToDate_template, gpu == EGpuTranscoder.kGpu_ATI ? "ATI" : "NVIDIA" );
					labelDriverInfo.Visible = true;
					linkLabelDriverDownload.Visible = false;
					pictureBoxDriverStatus.Image = Properties.Resources.Ok;
					pictureBoxDriverStatus.Visible = true;
					pictureBoxDriverStatus.Top = labelDriverInfo.Top - ( pictureBoxDriverStatus.Height - labelDriverInfo.Height ) / 2;

					labelAmdCodecsInfo.Text = string.Format( StringResources.CodecPackOutOfDate_template, "AMD Codecs" );
					labelAmdCodecsInfo.Visible = true;
					linkLabelAmdCodecsDownload.Visible = true;
					pictureBoxAmdCodecsStatus.Image = Properties.Resources.Warning;
					pictureBoxAmdCodecsStatus.Visible = true;
					pictureBoxAmdCodecsStatus.Top = labelAmdCodecsInfo.Top - ( pictureBoxAmdCodecsStatus.Height - labelAmdCodecsInfo.Height ) / 2;

					labelCodecPackInfo.Visible = false;
					linkLabelOpenFreeCodecPackDownloadPage.Visible = false;
					pictureBoxCodecPackStatus.Visible = false;
					labelKLite64Info.Visible = false;

					adjustHeight( labelAmdCodecsInfo );
					break;
				}
				// Both states show the codec pack row with a warning and a link. kNoKLite32 also
				// shows the 64-bit note.
				case SystemHelper.ETranscoderAvailability.kNoKLite:
				case SystemHelper.ETranscoderAvailability.kNoKLite32:
				{
					labelShortStatus.AutoSize = true;
					labelShortStatus.Text = getGpuSupportedText();
					pictureBoxStatus.Image = Properties.Resources.Ok;

					labelDriverInfo.Text = string.Format( StringResources.DriversUpToDate_template, gpu == EGpuTranscoder.kGpu_ATI ? "ATI" : "NVIDIA" );
					labelDriverInfo.Visible = true;
					linkLabelDriverDownload.Visible = false;
					pictureBoxDriverStatus.Image = Properties.Resources.Ok;
					pictureBoxDriverStatus.Visible = true;
					pictureBoxDriverStatus.Top = labelDriverInfo.Top - ( pictureBoxDriverStatus.Height - labelDriverInfo.Height ) / 2;

					labelAmdCodecsInfo.Text = string.Format( StringResources.CodecPackUpToDate_template, "AMD Codecs" );
					labelAmdCodecsInfo.Visible = true;
					linkLabelAmdCodecsDownload.Visible = false;
					pictureBoxAmdCodecsStatus.Image = Properties.Resources.Ok;
					pictureBoxAmdCodecsStatus.Visible = true;
					pictureBoxAmdCodecsStatus.Top = labelAmdCodecsInfo.Top - ( pictureBoxAmdCodecsStatus.Height - labelAmdCodecsInfo.Height ) / 2;

					labelCodecPackInfo.Text = string.Format( StringResources.CodecPackOutOfDate_template, "KLite" );
					labelCodecPackInfo.Visible = true;
					linkLabelOpenFreeCodecPackDownloadPage.Visible = true;

					if( state == SystemHelper.ETranscoderAvailability.kNoKLite32 )
					{
						labelKLite64Info.Visible = true;
						labelKLite64Info.Text = StringResources.KLite64Note;
						// Placed directly under the codec pack label, its left edge aligned with
						// it.
						labelKLite64Info.Location = new Point( labelCodecPackInfo.Left, labelCodecPackInfo.Top + labelCodecPackInfo.Height );
					}
					else
					{
						labelKLite64Info.Visible = false;
					}

					pictureBoxCodecPackStatus.Image = Properties.Resources.Warning;
					pictureBoxCodecPackStatus.Visible = true;
					pictureBoxCodecPackStatus.Top = labelCodecPackInfo.Top - ( pictureBoxCodecPackStatus.Height - labelCodecPackInfo.Height ) / 2;

					adjustHeight( labelCodecPackInfo );
					break;
				}
				// NVIDIA shows only the status and driver rows, and the form ends at the driver
				// row. ATI also shows the AMD codec and codec pack rows, all marked OK.
				case SystemHelper.ETranscoderAvailability.kReady:
				{
					bool isAti = ( gpu == EGpuTranscoder.kGpu_ATI );

					labelShortStatus.AutoSize = true;
					labelShortStatus.Text = getGpuSupportedText();
					pictureBoxStatus.Image = Properties.Resources.Ok;

					labelDriverInfo.Text = string.Format( StringResources.DriversUpToDate_template, isAti ? "ATI" : "NVIDIA" );
					labelDriverInfo.Visible = true;
					linkLabelDriverDownload.Visible = false;
					pictureBoxDriverStatus.Image = Properties.Resources.Ok;
					pictureBoxDriverStatus.Visible = true;
					pictureBoxDriverStatus.Top = labelDriverInfo.Top - ( pictureBoxDriverStatus.Height - labelDriverInfo.Height ) / 2;

					labelAmdCodecsInfo.Text = string.Format( StringResources.CodecPackUpToDate_template, "AMD Codecs" );
					labelAmdCodecsInfo.Visible = isAti;
					linkLabelAmdCodecsDownload.Visible = false;
					pictureBoxAmdCodecsStatus.Image = Properties.Resources.Ok;
					pictureBoxAmdCodecsStatus.Visible = isAti;
					pictureBoxAmdCodecsStatus.Top = labelAmdCodecsInfo.Top - ( pictureBoxAmdCodecsStatus.Height - labelAmdCodecsInfo.Height ) / 2;

					labelCodecPackInfo.Text = string.Format( StringResources.CodecPackUpToDate_template, "KLite" );
					labelCodecPackInfo.Visible = isAti;
					linkLabelOpenFreeCodecPackDownloadPage.Visible = false;
					labelKLite64Info.Visible = false;
					pictureBoxCodecPackStatus.Image = Properties.Resources.Ok;
					pictureBoxCodecPackStatus.Visible = isAti;
					pictureBoxCodecPackStatus.Top = labelCodecPackInfo.Top - ( pictureBoxCodecPackStatus.Height - labelCodecPackInfo.Height ) / 2;

					labelNote.Text = "";

					adjustHeight( isAti ? labelCodecPackInfo : labelDriverInfo );
					break;
				}
				default: break;
			}
		}

		private void linkLabelAmdCodecsDownload_LinkClicked( Object sender, LinkLabelLinkClickedEventArgs e )
		{
			// Polling starts before the browser or download opens, so the dialog updates once the
			// install changes the state.
			timerCheck.Start();
			System.Diagnostics.Process.Start( e.Link.LinkData as string );
		}

		private void linkFreeKLite_LinkClicked( Object sender, LinkLabelLinkClickedEventArgs e )
		{
			// This link does not start timerCheck, so opening the page from here does not trigger
			// a recheck.
			System.Diagnostics.Process.Start( e.Link.LinkData as string );
		}

		private void linkLabelDriverDownload_LinkClicked( Object sender, LinkLabelLinkClickedEventArgs e )
		{
			timerCheck.Start();
			System.Diagnostics.Process.Start( e.Link.LinkData as string );
		}

		private void linkLabelOpenFreeCodecPackDownloadPage_LinkClicked( Object sender, LinkLabelLinkClickedEventArgs e )
		{
			timerCheck.Start();
			System.Diagnostics.Process.Start( e.Link.LinkData as string );
		}

		private void CheckBoxShowAgainOnCheckedChanged( Object sender, EventArgs e )
		{
			// Runs on every toggle and stores 1 when the box is checked, 0 when it is not, under
			// the Manager program key.
			Regedit.WriteValue( false, Programs.GetRegKey( Programs.ID.Manager ), AlnoZa.AppFxApi.Defs.PN.ShowPrerequisiteForm.ToString(), checkBoxShowAgain.Checked ? 1 : 0 );
		}

		private void btnOk_Click( Object sender, EventArgs e )
		{
			// Stops the poll before exiting, so no tick can run showState during shutdown.
			timerCheck.Stop();
			Application.Exit();
		}

		private void timerCheck_Tick( Object sender, EventArgs e )
		{
			// Counts the ticks since the last state change.
			gpuNotificationIdleCount++;

			// Probes only the vendor chosen by checkGpu; it does not look at the other vendor
			// again.
			SystemHelper.ETranscoderAvailability newState = SystemHelper.GetTranscoderAvailability( gpu );

			if( gpuState != newState )
			{
				// Polling stops after the first change; clicking another link that starts
				// timerCheck begins a new watch from the new state.
				timerCheck.Stop();
				gpuNotificationIdleCount = 0;

				showState( newState );
				// Stored after showState, so the next poll compares against the state now on
				// screen.
				gpuState = newState;
			}
		}

		protected override void Dispose( bool disposing )
		{
			// components holds both timers, so disposing it also disposes them.
			if( disposing && (components != null) ) { components.Dispose(); }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Holds kNoGPUsFound until checkGpu overwrites it; the poll compares new results against
		/// this value.
		/// </summary>
		private AlnoZa.Utils.SystemHelper.ETranscoderAvailability gpuState = AlnoZa.Utils.SystemHelper.ETranscoderAvailability.kNoGPUsFound;
		private EGpuTranscoder                                          gpu;
		
		/// <summary>
		/// Reset to zero on each detected change and incremented once per poll tick.
		/// </summary>
		private int                                                     gpuNotificationIdleCount;
		private int                                                     initialHeight;
	}
}
