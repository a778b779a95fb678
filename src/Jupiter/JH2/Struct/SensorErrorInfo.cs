/*
 * Holds sensor and system error flags decoded from a 16-bit status word. Parse sets every flag
 * from one bit and then raises a single PropertyChanged with a null name, which WPF treats as all
 * properties changed, so bound views refresh together. Clear resets the flags by parsing zero.
 */
using System.ComponentModel;

namespace Norremex.Jupiter.JH2.Struct
{
	public class SensorErrorInfo : INotifyPropertyChanged
	{
		#region INotifyPropertyChanged
		/// <summary>
		/// Raised only with a null property name, never for a single property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		private bool mMPUSeries;
		public bool MPUSeries
		{
			get { return mMPUSeries; }
		}

		private bool mHMC5883L;
		public bool HMC5883L
		{
			get { return mHMC5883L; }
		}

		private bool mMS5607;
		public bool MS5607
		{
			get { return mMS5607; }
		}

		private bool mUblox;
		public bool Ublox
		{
			get { return mUblox; }
		}

		private bool mSST26VF064B;
		public bool SST26VF064B
		{
			get { return mSST26VF064B; }
		}

		private bool mUIParameterError;
		public bool UIParameterError
		{
			get { return mUIParameterError; }
		}

		private bool mAttitude;
		public bool Attitude
		{
			get { return mAttitude; }
		}

		private bool mVersionError;
		public bool VersionError
		{
			get { return mVersionError; }
		}

		private bool mIMU1;
		public bool IMU1
		{
			get { return mIMU1; }
		}

		private bool mIMU2;
		public bool IMU2
		{
			get { return mIMU2; }
		}

		private bool mIMU3;
		public bool IMU3
		{
			get { return mIMU3; }
		}

		/// <summary>
		/// Starts with every flag false, the same state Clear leaves.
		/// </summary>
		public SensorErrorInfo()
		{
			this.mMPUSeries = false;
			this.mHMC5883L = false;
			this.mMS5607 = false;
			this.mUblox = false;
			this.mSST26VF064B = false;
			this.mUIParameterError = false;
			this.mAttitude = false;
			this.mVersionError = false;
			this.mIMU1 = false;
			this.mIMU2 = false;
			this.mIMU3 = false;
			
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(null));
			}
		}

		/// <summary>
		/// For example, 0x0205 sets MPUSeries (0x0001), MS5607 (0x0004) and IMU1 (0x0200) and
		/// clears the rest. Bit 0x0080 and bits 0x1000 and above are not read.
		/// </summary>
		public void Parse(short statusWord)
		{
			this.mMPUSeries = (statusWord & 0x0001) == 0x0001;
			this.mHMC5883L = (statusWord & 0x0002) == 0x0002;
			this.mMS5607 = (statusWord & 0x0004) == 0x0004;
			this.mUblox = (statusWord & 0x0008) == 0x0008;
			this.mSST26VF064B = (statusWord & 0x0010) == 0x0010;
			this.mUIParameterError = (statusWord & 0x0020) == 0x0020;
			this.mAttitude = (statusWord & 0x0040) == 0x0040;
			this.mVersionError = (statusWord & 0x0100) == 0x0100;
			this.mIMU1 = (statusWord & 0x0200) == 0x0200;
			this.mIMU2 = (statusWord & 0x0400) == 0x0400;
			this.mIMU3 = (statusWord & 0x0800) == 0x0800;
			
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(null));
			}
		}

		public void Clear()
		{
			// Goes through Parse so that a reset also notifies bindings.
			Parse(0x00);
		}
	}
}
