/*
 * Holds the record types that the USBDevices routines fill in. Every property here is a plain
 * get/set wrapper that stores whatever it is given, with no checking or conversion. Run and its
 * helpers write into the cached USBDeviceProperties instances as they read each hive, so a later
 * write replaces an earlier one. ReadUsbKeys builds MountPoint2 entries and appends them to a
 * device's list. The DisplayName attributes set the label that System.ComponentModel reports for
 * each property.
 */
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
            /// Vid, Pid and their Lookup counterparts are independent, so setting Vid or Pid does
            /// not fill VidLookup or PidLookup.
            /// </summary>
            [ExcludeFromClientExport]
            public string Vid
            {
                get { return vid; }
                set { vid = value; }
            }

            [ExcludeFromClientExport]
            public string Pid
            {
                get { return pid; }
                set { pid = value; }
            }

            [DisplayName("Vid Lookup")]
            public string VidLookup
            {
                get { return vidLookup; }
                set { vidLookup = value; }
            }

            [DisplayName("Pid Lookup")]
            public string PidLookup
            {
                get { return pidLookup; }
                set { pidLookup = value; }
            }

            /// <summary>
            /// This is typed FormattedDateTime, like the DeviceClasses timestamps, which
            /// LoadConnectionTimes sets through USBDevices.FormatTimestamp.
            /// </summary>
            [DisplayName("Vid Pid DateTime")]
            public FormattedDateTime VidPidDateTime
            {
                get { return vidPidDateTime; }
                set { vidPidDateTime = value; }
            }

            /// <summary>
            /// The GUID in the display name repeats the one in the property name, so change both
            /// together or the column header will not match the property.
            /// </summary>
            [DisplayName("Device Classes DateTime 10497b1bba5144e58318a65c837b6661")]
            public FormattedDateTime DeviceClassesDateTime10497b1bba5144e58318a65c837b6661
            {
                get { return deviceClassesDateTime10497b1bba5144e58318a65c837b6661; }
                set { deviceClassesDateTime10497b1bba5144e58318a65c837b6661 = value; }
            }

            /// <summary>
            /// The first pass of LoadConnectionTimes sets this from the last-write timestamp of a
            /// subkey whose name contains the serial number. Its second pass sets the 10497b1b
            /// property above in the same way from a different key.
            /// </summary>
            [DisplayName("Device Classes DateTime 53f56307b6bf11d094f200a0c91efb8b")]
            public FormattedDateTime DeviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b
            {
                get { return deviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b; }
                set { deviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b = value; }
            }

            /// <summary>
            /// CollectDeviceProperties fills this from a fixed offset into the matched value data
            /// or decoded name, each time right after Guid, and a later matching value overwrites
            /// both. It is separate from the MountPoint2 list that ReadUsbKeys appends to.
            /// </summary>
            [DisplayName("Mount Point")]
            public string MountPoint
            {
                get { return mountPoint; }
                set { mountPoint = value; }
            }

            [ExcludeFromClientExport]
            public string Guid
            {
                get { return guid; }
                set { guid = value; }
            }

            /// <summary>
            /// CollectDeviceProperties matches on this whenever it is not null. An empty string is
            /// contained in every string, so an empty id passes its Contains checks for every value
            /// in the scanned key.
            /// </summary>
            [ExcludeFromClientExport]
            [DisplayName("Parent Prefix Id ")]
            public string ParentPrefixId
            {
                get { return parentPrefixId; }
                set { parentPrefixId = value; }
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

        /// <summary>
        /// ReadUsbKeys creates one of these for each matching Portable Devices subkey and sets only
        /// DriveLetter and VolumeGuid, so FileName, UserName and MountPoints2DateTime keep their
        /// defaults there.
        /// </summary>
        public class MountPoint2
        {
            #region Fields (5) 

            private string fileName;
            private string userName;
            /// <summary>
            /// Exposed as MountPoints2DateTime; it stays DateTime.MinValue until a caller sets it.
            /// </summary>
            private DateTime mountPointDateTime;
            private string driveLetter;
            private string volumeGuid;

            #endregion Fields 

            #region Constructors (1) 

            public MountPoint2()
            {
            }

            #endregion Constructors 

            #region Properties (5) 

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
                // DriveLetter and VolumeGuid are not printed either, and a null FileName or
                // UserName shows as nothing after its label.
                return ("FileName: " + FileName + Environment.NewLine +
                        "UserName: " + UserName + Environment.NewLine);
            }

            #endregion Methods 
        }


        /// <summary>
        /// Holds one volume's time, name and serial number, with the serial kept both as a number
        /// and as hex text.
        /// </summary>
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
