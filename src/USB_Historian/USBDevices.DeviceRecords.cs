using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ForensicLib;
 

namespace USB_Historian
{
    public partial class USBDevices
    {
        public partial class USBDeviceProperties : IEnumerable
        {
            #region Properties (10) 

            /// <summary>
            /// Each property here is backed by its own extraText, extraDateTime or
            /// deviceClassesDateTime field, used once each; mapping a second property to a field
            /// already in use would make the two overwrite each other.
            /// </summary>
            [ExcludeFromClientExport]
            public string Vid
            {
                get { return extraText1; }
                set { extraText1 = value; }
            }

            [ExcludeFromClientExport]
            public string Pid
            {
                get { return extraText2; }
                set { extraText2 = value; }
            }

            [DisplayName("Vid Lookup")]
            public string VidLookup
            {
                get { return extraText3; }
                set { extraText3 = value; }
            }

            [DisplayName("Pid Lookup")]
            public string PidLookup
            {
                get { return extraText4; }
                set { extraText4 = value; }
            }

            [DisplayName("Vid Pid DateTime")]
            public FormattedDateTime VidPidDateTime
            {
                get { return extraDateTime1; }
                set { extraDateTime1 = value; }
            }

            /// <summary>
            /// The GUID in the display name repeats the one in the property name, so change both
            /// together or the column header will not match the property.
            /// </summary>
            [DisplayName("Device Classes DateTime 10497b1bba5144e58318a65c837b6661")]
            public FormattedDateTime DeviceClassesDateTime10497b1bba5144e58318a65c837b6661
            {
                get { return deviceClassesDateTimeOne; }
                set { deviceClassesDateTimeOne = value; }
            }

            [DisplayName("Device Classes DateTime 53f56307b6bf11d094f200a0c91efb8b")]
            public FormattedDateTime DeviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b
            {
                get { return deviceClassesDateTimeTwo; }
                set { deviceClassesDateTimeTwo = value; }
            }

            [DisplayName("Mount Point")]
            public string MountPoint
            {
                get { return extraText5; }
                set { extraText5 = value; }
            }

            [ExcludeFromClientExport]
            public string Guid
            {
                get { return extraText6; }
                set { extraText6 = value; }
            }

            [ExcludeFromClientExport]
            [DisplayName("Parent Prefix Id ")]
            public string ParentPrefixId
            {
                get { return extraText7; }
                set { extraText7 = value; }
            }

            #endregion Properties 
            #region Methods (1) 

            public IEnumerator GetEnumerator()
            {
                // Enumerating an instance always throws, so foreach or LINQ over it fails at run
                // time; read the properties directly instead.
                throw new NotSupportedException();
            }

            #endregion Methods 
        }

        public class MountPoint2
        {
            #region Fields (3) 

            private string fileName;
            private string userName;
            private DateTime mountPointDateTime;
            private string driveLetter;
            private string volumeGuid;

            #endregion Fields 

            #region Constructors (1) 

            public MountPoint2()
            {
            }

            #endregion Constructors 

            #region Properties (3) 

            public string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }

            public DateTime MountPoints2DateTime
            {
                get { return mountPointDateTime; }
                set { mountPointDateTime = value; }
            }

            public string DriveLetter
            {
                get { return driveLetter; }
                set { driveLetter = value; }
            }

            public string VolumeGuid
            {
                get { return volumeGuid; }
                set { volumeGuid = value; }
            }

            #endregion Properties 

            #region Methods (1) 

            /// <summary>
            /// MountPoints2DateTime is left out of this text, and the result ends with a newline.
            /// </summary>
            public override string ToString()
            {
                return ("FileName: " + FileName + Environment.NewLine +
                        "UserName: " + UserName + Environment.NewLine);
            }

            #endregion Methods 
        }


        public class VolumeDetails
        {
            #region Constructors (1) 

            /// <summary>
            /// The strings start empty rather than null. VolumeSerialNo starts at 0 and DateTime at
            /// DateTime.MinValue until a caller sets them.
            /// </summary>
            public VolumeDetails()
            {
                VolumeName = string.Empty;
                VolumeSerialNoHex = string.Empty;
            }

            #endregion Constructors 

            #region Properties (4) 

            public DateTime DateTime
            {
                get { return dateTime; }
                set { dateTime = value; }
            }

            public string VolumeName
            {
                get { return volumeName; }
                set { volumeName = value; }
            }

            /// <summary>
            /// VolumeSerialNo and VolumeSerialNoHex are set separately; setting one never updates
            /// the other.
            /// </summary>
            public long VolumeSerialNo
            {
                get { return volumeSerialNo; }
                set { volumeSerialNo = value; }
            }

            public string VolumeSerialNoHex
            {
                get { return volumeSerialNoHex; }
                set { volumeSerialNoHex = value; }
            }

            #endregion Properties 

            #region Methods (1) 

            public override string ToString()
            {
                // An unset DateTime prints as DateTime.MinValue in the current culture's format.
                // Unlike MountPoint2, this output has no trailing newline.
                return (DateTime + Environment.NewLine +
                        VolumeName + Environment.NewLine +
                        VolumeSerialNoHex);
            }

            #endregion Methods 

            #region Fields (4) 

            private DateTime dateTime;
            private string volumeName;
            private long volumeSerialNo;
            private string volumeSerialNoHex;

            #endregion Fields 
        }
public abstract partial class USBDevice
        {
            #region Constructors (1) 

            /// <summary>
            /// The constructor is protected, so only derived classes can create a USBDevice.
            /// </summary>
            protected USBDevice()
            {
            }

            #endregion Constructors 
}
}
}
