/*
 * Fills in the drive letter, volume Guid and mount point of each cached USB device from one
 * registry key of an offline hive. For every device, every value of that key is read as UTF-16
 * text and searched for an identifier of the device. Devices with a ParentPrefixId are matched on
 * that id. The others are matched on an id composed from Vendor, Product, Version and SerialNo. A
 * later matching value overwrites fields set by an earlier one.
 */
using System;
using System.Text;
using DiscUtils.Registry;
using Singletons;

namespace USB_Historian
{
	public partial class USBDevices
	{
		#region Abstract classes

		public abstract partial class USBDevice
		{
			private static void CollectDeviceProperties(RegistryHive hive)
			{
				// These locals are declared outside the try so the catch block can log their last
				// state.
				RegistryKey key = null;
				USBDeviceProperties property = null;
				string value = null;
				string driveData = null;
				string volumeData = null;
				int volumeStart = 0;
				string decodedName = null;
				int nameStart = 0;
				int driveIndex = 0;
				string deviceId = null;
				string rawData = null;
				string decodedData = null;
				int dataStart = 0;

				try
				{
					key = hive.Root.OpenSubKey(StringTable.GetString(8365));

					// If the key is missing, only an error is logged and no device is changed.
					if (key == null)
					{
						ErrorLog.Add(StringTable.GetString(8394));
						return;
					}
					foreach (USBDeviceProperties itm in cachedDevices)
					{
						property = itm;
						// The value names are read again for each device, so every device is
						// compared against every value.
						string[] valueNames = key.GetValueNames();
						for (int index = 0; index < valueNames.Length; index++)
						{
							value = valueNames[index];
							if (property.ParentPrefixId != null)
							{
								if (value.StartsWith(StringTable.GetString(8513)))
								{
									// A value whose data is not a byte array makes the cast yield
									// null, and GetString then throws, which ends up in the catch
									// below.
									driveData = Encoding.Unicode.GetString(key.GetValue(value) as byte[]);
									if (driveData.Contains(property.ParentPrefixId))
									{
										// In this branch the drive letter is a fixed-length slice
										// taken right after the name prefix.
										property.DriveLetter = value.Substring(StringTable.GetString(8513).Length, ResourceReader.GetInt32(2860));
									}
								}
								else
								{
									volumeData = Encoding.Unicode.GetString(key.GetValue(value) as byte[]);
									if (volumeData.Contains(property.ParentPrefixId))
									{
										// The Guid lies between the end of the marker and a
										// configured number of trailing characters. For example, a
										// marker at index 10 that is 4 characters long in a
										// 60-character name gives a start of 14 and a length of 46
										// minus that trailing count.
										volumeStart = value.IndexOf(StringTable.GetString(8538), (StringComparison)ResourceReader.GetInt32(2864));
										if (volumeStart > ResourceReader.GetInt32(2868))
										{
											property.Guid = value.Substring(volumeStart + StringTable.GetString(8538).Length,
												value.Length - (volumeStart + StringTable.GetString(8538).Length) - ResourceReader.GetInt32(2872));
											property.MountPoint = volumeData.Substring(ResourceReader.GetInt32(2876));
										}
									}
									// A second test runs on the value name itself after character
									// conversion. When both tests match, this one overwrites the
									// Guid and MountPoint set just above.
									decodedName = new string(ForensicLib.Text.Encoding.Convert(StringToCharBytes(value),
										(ForensicLib.Text.EncodingType)ResourceReader.GetInt32(2880)));
									if (decodedName.IndexOf(property.ParentPrefixId, (StringComparison)ResourceReader.GetInt32(2884)) > ResourceReader.GetInt32(2888))
									{
										nameStart = value.IndexOf(StringTable.GetString(8538), (StringComparison)ResourceReader.GetInt32(2892));
										if (nameStart > ResourceReader.GetInt32(2896))
										{
											property.Guid = value.Substring(nameStart + StringTable.GetString(8538).Length,
												value.Length - (nameStart + StringTable.GetString(8538).Length) - ResourceReader.GetInt32(2900));
											property.MountPoint = decodedName.Substring(ResourceReader.GetInt32(2904));
										}
									}
								}
							}
							else
							{
								// Without a ParentPrefixId, devices are matched on an id built
								// from their descriptive fields.
								driveIndex = value.IndexOf(StringTable.GetString(8513), (StringComparison)ResourceReader.GetInt32(2908));
								deviceId = string.Concat(new string[]
								{
									StringTable.GetString(8555),
									property.Vendor,
									StringTable.GetString(6866),
									property.Product,
									StringTable.GetString(6866),
									property.Version,
									StringTable.GetString(5140),
									property.SerialNo
								});
								rawData = Encoding.Unicode.GetString(key.GetValue(value) as byte[]);
								if (driveIndex > ResourceReader.GetInt32(2948))
								{
									if (new string(ForensicLib.Text.Encoding.Convert(StringToCharBytes(rawData),
										(ForensicLib.Text.EncodingType)ResourceReader.GetInt32(2952))).IndexOf(deviceId, (StringComparison)ResourceReader.GetInt32(2956)) > ResourceReader.GetInt32(2960))
									{
										// Unlike the branch above, the drive letter here is the
										// whole remainder of the name after the prefix.
										property.DriveLetter = value.Substring(driveIndex + StringTable.GetString(8513).Length);
									}
								}
								decodedData = new string(ForensicLib.Text.Encoding.Convert(StringToCharBytes(rawData),
									(ForensicLib.Text.EncodingType)ResourceReader.GetInt32(2964)));
								// This string is built the same way as deviceId and is searched
								// for in the converted data.
								string device = string.Concat(new string[]
								{
									StringTable.GetString(8555),
									property.Vendor,
									StringTable.GetString(6866),
									property.Product,
									StringTable.GetString(6866),
									property.Version,
									StringTable.GetString(5140),
									property.SerialNo
								});
								if (decodedData.IndexOf(device, (StringComparison)ResourceReader.GetInt32(3004)) > ResourceReader.GetInt32(3008))
								{
									dataStart = value.IndexOf(StringTable.GetString(8538), (StringComparison)ResourceReader.GetInt32(3012));
									if (dataStart > ResourceReader.GetInt32(3016))
									{
										property.Guid = value.Substring(dataStart + StringTable.GetString(8538).Length,
											value.Length - (dataStart + StringTable.GetString(8538).Length) - ResourceReader.GetInt32(3020));
										property.MountPoint = decodedData.Substring(ResourceReader.GetInt32(3024));
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Every local is logged for diagnosis, and the bare throw rethrows the
					// exception with its original stack trace.
					ExceptionLogger.Log(ex, hive, key, property, value, driveData, volumeData, volumeStart, decodedName, nameStart, driveIndex, deviceId, rawData, decodedData, dataStart);
					throw;
				}
			}
		}
		#endregion
	}
}
