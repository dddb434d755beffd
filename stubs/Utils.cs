// Stand-in for the maker's utilities (AlnoZa.Utils), which can't be had: only the members that
// src/ uses. The GPU is a device these machines lack, so GetTranscoderAvailability reads the
// simulated machine from the file named by GPU_STATE_FILE, one line a GPU such as
// "kGpu_CUDA=kNoDriverFound", on every call.
using System;
using System.IO;
using Microsoft.Win32;

using AlnoZa.VideoFileToIPOD_EXTERN;

namespace AlnoZa.Utils
{
	public static class Regedit
	{
		public static void WriteValue( bool localMachine, string key, string name, object value )
		{
			using( RegistryKey regKey = ( localMachine ? Registry.LocalMachine : Registry.CurrentUser ).CreateSubKey( key ) )
			{
				regKey.SetValue( name, value );
			}
		}
	}

	public static class SystemHelper
	{
		public enum ETranscoderAvailability
		{
			kNoGPUsFound, kUnsupported, kUnknown, kNoDriverFound, kNoAmdCodecs, kNoKLite, kNoKLite32, kReady
		}

		// A GPU with no line, an unset variable or a missing file answers kNoGPUsFound.
		public static ETranscoderAvailability GetTranscoderAvailability( EGpuTranscoder gpu )
		{
			string path = Environment.GetEnvironmentVariable( "GPU_STATE_FILE" );
			if( path != null && File.Exists( path ) )
			{
				foreach( string line in File.ReadAllLines( path ) )
				{
					string[] parts = line.Split( '=' );
					if( parts.Length == 2 && parts[0].Trim() == gpu.ToString() )
					{
						return (ETranscoderAvailability)Enum.Parse( typeof( ETranscoderAvailability ), parts[1].Trim() );
					}
				}
			}
			return ETranscoderAvailability.kNoGPUsFound;
		}
	}
}
