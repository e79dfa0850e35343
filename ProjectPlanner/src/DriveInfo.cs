using System;
using System.Collections.Generic;
using System.Management;
using System.IO;
using IS.Foundation;

namespace ProjectPlanner
{
	/// <summary>
	/// Utility class to provide a more .Net friendly interface to 
	/// to drive information.
	/// </summary>
	public sealed class DriveInfo
	{
		#region private members 

		/// <summary>
		/// Guards the static caches below, which DetectDrives rebuilds while the lookups read them.
		/// </summary>
		private static System.Object SyncObject = new System.Object();
		/// <summary>
		/// Once set it is never reset, not even by DetectDrives, so it stays true for the rest of
		/// the process.
		/// </summary>
		private static bool m_HasEmptyOrDuplicateVolumeNames = false;
        private static Dictionary<string, string> RemovableDriveLetterMediaCache = new Dictionary<string, string>();
        private static Dictionary<string, string> FixedDriveLetterMediaCache = new Dictionary<string, string>();
        private static Dictionary<string, string> NetworkDriveLetterMediaCache = new Dictionary<string, string>();
        /// <summary>
        /// Maps an upper-case volume label, or the drive root when the label is empty, to a
        /// two-character drive key such as "E:".
        /// </summary>
        private static Dictionary<string, string> MediaDriveLetterCache = new Dictionary<string, string>();

        private static List<string> m_FixedDrives = new List<string>();
        /// <summary>
        /// DetectDrives only moves fixed drives to the removable cache when this is true, so
        /// GetFixedDrives must run first for that split to happen.
        /// </summary>
        private static bool m_FixedDrivesInitialized = false;

		#endregion

		#region public classes

		public class DriveInfoLabel : IComparable
		{
			private string m_DriveLetter;
			private string m_VolumeLabel;

			public string DriveLetter
			{
				get
				{ 
					return m_DriveLetter;
				}
			}

			public string VolumeLabel
			{
				get
				{
					return m_VolumeLabel;
				}
			}

			public DriveInfoLabel()
			{
			}

			public DriveInfoLabel(string driveLetter, string volumeLabel)
			{
				m_DriveLetter = driveLetter;
				m_VolumeLabel = volumeLabel;
			}

			/// <summary>
			/// Orders by drive letter so Sort yields "C:" before "D:"; a null drive letter or an
			/// argument of another type throws.
			/// </summary>
			public int CompareTo(object value)
			{
				return m_DriveLetter.CompareTo(((DriveInfoLabel)(value)).DriveLetter);
			}

		}

		#endregion

		#region  static properties

        public static bool HasEmptyOrDuplicateVolumeNames
        {
            get
            {
                return m_HasEmptyOrDuplicateVolumeNames;
            }
        }

        /// <summary>
        /// Returns a sorted snapshot, so callers may hold it while the cache is rebuilt.
        /// </summary>
        public static DriveInfoLabel[] RemovableDrives
		{
			get
			{
				lock(SyncObject)
				{
					List<DriveInfoLabel> labels = new List<DriveInfoLabel>();

					// Loop through all the removable drives and 
					// add their drive letter and volume names to the list
					foreach(string driveLetter in RemovableDriveLetterMediaCache.Keys)
					{
						labels.Add(new DriveInfoLabel(driveLetter, RemovableDriveLetterMediaCache[driveLetter]));
					}
					// then sort the list so it comes out alphabetical by drive letter
					labels.Sort();

					return labels.ToArray();
				}
			}
		}

		public static DriveInfoLabel[] FixedDrives
		{
			get
			{	 
				lock(SyncObject)
				{
					List<DriveInfoLabel> labels = new List<DriveInfoLabel>();
					foreach(string driveLetter in FixedDriveLetterMediaCache.Keys)
					{
						labels.Add(new DriveInfoLabel(driveLetter, FixedDriveLetterMediaCache[driveLetter]));
					}
					labels.Sort();
					return labels.ToArray();
				}
			}
		}
 
		public static DriveInfoLabel[] NetworkDrives
		{
			get
			{
				lock(SyncObject)
				{
					List<DriveInfoLabel> labels = new List<DriveInfoLabel>();
					foreach(string driveLetter in NetworkDriveLetterMediaCache.Keys)
					{						
						labels.Add(new DriveInfoLabel(driveLetter, NetworkDriveLetterMediaCache[driveLetter]));
					}
					labels.Sort();
					return labels.ToArray();
				}
			}
		}

        /// <summary>
        /// Fills m_FixedDrives with the letters of drives whose physical disk reports a media type
        /// containing "fixed". This uses WMI, takes no lock, and should run before DetectDrives.
        /// </summary>
        public static void GetFixedDrives()
        {

            m_FixedDrives.Clear();

            try
            {
                // Get reference to the logical disks in system 
                ManagementObjectSearcher LogicalDisks = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");

                // Enumerate the logical disks
                foreach (ManagementObject LogicalDisk in LogicalDisks.Get())
                {
                    // Represents Drive Letter
                    string LogicalDiskClass = null;
                    // Represents Signature
                    string[] PhisicalDiskClass = null;


                    // Format is: ...\root\cimv2:Win32_LogicalDisk.DeviceID="C:" -> C:
                    LogicalDiskClass = getValueInQuotes(LogicalDisk["Dependent"].ToString());

                    // The antecedent holds text like "Disk #0, Partition #0"; the part before the
                    // comma names the disk.
                    PhisicalDiskClass = getValueInQuotes(LogicalDisk["Antecedent"].ToString()).Split(',');

                    // Format is: \root\cimv2:Win32_DiskPartition.DeviceID="Disk #0, Partition #0" -> Disk #0, Partition #0
                    string device_value = PhisicalDiskClass[0].Remove(0, 6).Trim(); // We need just the number 0 which is Disk #0... this device corresponds to PhisicalDrive #0

                    // Get reference to the logical disk's partitions
                    ManagementObjectSearcher DiskDrives = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

                    // Enumerate the logical disk partitions
                    foreach (ManagementObject DiskDrive in DiskDrives.Get())
                    {
                        // Phisical drives are named: \\.\PHYSICALDRIVEn where n is always 0 for most situations
                        if (DiskDrive["Name"].ToString() == "\\\\.\\PHYSICALDRIVE" + device_value)
                        {
                            // Retrieves the partition type.
                            string RemovableHardisk = Convert.ToString(DiskDrive["MediaType"]).ToLower();

                            // An external disk through USB reports a different media type, so its
                            // letter stays out and DetectDrives treats it as removable.
                            if ((RemovableHardisk.Contains("fixed") && !m_FixedDrives.Contains(LogicalDiskClass)))
                            {
                                m_FixedDrives.Add(LogicalDiskClass);
                            }
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any WMI failure leaves the list partial; the false flag makes DetectDrives
                // ignore it and keep every fixed drive fixed.
                m_FixedDrivesInitialized = false;
                return;
            }


            
            m_FixedDrivesInitialized    = true;

        }


        /// <summary>
        /// Returns the text between the first two double quotes, e.g. DeviceID="C:" gives C:.
        /// </summary>
        private static string getValueInQuotes(string inValue)
        {
            // Retrieves the string between "", for instance in the array [0]="This is some text", the method will return "This is some text"
            int first_quote  = 0;
            int second_quote = 0;

            //Get the first quote.
            first_quote = inValue.IndexOf("\"");

            // Get the second quote - start looking for it on the right side of the first quote.
            second_quote = inValue.IndexOf("\"", first_quote + 1);

            // Return the string between both quotes - add one character to first_quote index, the characters start counting from 0, therefore
            // the character or elements count is actually 1 for instnace, "C" has only one character or it is at index 0... so 0 + 1 = 1;

            return inValue.Substring(first_quote + 1, (second_quote - first_quote) - 1);
        }




		#endregion

		#region Public Members

		/// <summary>
		/// Rebuilds all drive caches from System.IO.DriveInfo.GetDrives; drives that are not ready,
		/// and A:, are skipped, so an empty card reader does not appear.
		/// </summary>
		public static void DetectDrives()
		{
			lock(SyncObject)
			{			
				// First lets clear the current list of drives then
				// We'll build a new list
				FixedDriveLetterMediaCache.Clear();
				RemovableDriveLetterMediaCache.Clear();
				NetworkDriveLetterMediaCache.Clear();
				MediaDriveLetterCache.Clear();

				// Enumerate the list of drives
				System.IO.DriveInfo [] drives = System.IO.DriveInfo.GetDrives();

				foreach(System.IO.DriveInfo drive in drives)
				{
  
					// We don't care about floppy disks
					if(drive.Name != "A:\\" && drive.IsReady)
					{
						// Get the volume label if we can't grab the name of the drive
						// We'll use the the volume name as the media name
						string mediaName = drive.VolumeLabel.ToUpper();
						// An unlabelled drive is found by its root, e.g. "E:\\", so
						// MediaDriveLetterCache always has a non-empty key.
						if(string.IsNullOrEmpty(mediaName))
						{
							mediaName = drive.Name.ToUpper();
						}

						switch(drive.DriveType)
						{
							case System.IO.DriveType.Removable:
                            case System.IO.DriveType.CDRom:

								// Check for duplicate names
								if(RemovableDriveLetterMediaCache.ContainsKey(Strings.StrLeft(drive.Name, 2)))
								{
									m_HasEmptyOrDuplicateVolumeNames = true;
								}
								else
								{
									// The cache stores the raw volume label, which may be empty,
									// while MediaDriveLetterCache uses the upper-cased label or
									// root.
									RemovableDriveLetterMediaCache.Add(Strings.StrLeft(drive.Name, 2), drive.VolumeLabel);
								}

								// Check for duplicate drive letters
								if(MediaDriveLetterCache.ContainsKey(mediaName))
								{
									m_HasEmptyOrDuplicateVolumeNames = true;
								}
								else
								{
									MediaDriveLetterCache.Add(mediaName, Strings.StrLeft(drive.Name, 2));
								}

								break;

							case System.IO.DriveType.Fixed:

                                // A fixed drive that WMI did not list as fixed, such as a USB hard
                                // disk, is filed as removable so its files are found again by
                                // label.
                                if (  m_FixedDrivesInitialized 
                                   && (m_FixedDrives.Contains(Strings.StrLeft(drive.Name, 2).ToUpper()) == false)
                                   )
                                {
                                    
                                    if(RemovableDriveLetterMediaCache.ContainsKey(Strings.StrLeft(drive.Name, 2)))
                                    {
                                        m_HasEmptyOrDuplicateVolumeNames = true;
                                    }
                                    else
                                    {
                                        RemovableDriveLetterMediaCache.Add(Strings.StrLeft(drive.Name, 2), drive.VolumeLabel);
                                    }
                                }
                                else
                                {
                                    // Check for duplicate media names
                                    if(FixedDriveLetterMediaCache.ContainsKey(Strings.StrLeft(drive.Name, 2)))
                                    {
                                        m_HasEmptyOrDuplicateVolumeNames = true;
                                    }
                                    else
                                    {
                                        FixedDriveLetterMediaCache.Add(Strings.StrLeft(drive.Name, 2), drive.VolumeLabel);
                                    }
                                }

								// Check for duplicate drive letters
								if(MediaDriveLetterCache.ContainsKey(mediaName))
								{
									m_HasEmptyOrDuplicateVolumeNames = true;
								}
								else
								{
									MediaDriveLetterCache.Add(mediaName, Strings.StrLeft(drive.Name, 2));
								}

								break;

							// Network drives also go into the fixed cache, so IsRemovableDiskPath
							// reports them as not removable and DriveLetter2Medium resolves them.
							case System.IO.DriveType.Network:

								// Check for duplicate media names
								if(NetworkDriveLetterMediaCache.ContainsKey(Strings.StrLeft(drive.Name, 2)))
								{
									m_HasEmptyOrDuplicateVolumeNames = true;
								}
								else
								{
									NetworkDriveLetterMediaCache.Add(Strings.StrLeft(drive.Name, 2), drive.VolumeLabel);
								}

									// Check for duplicate media names
								if(FixedDriveLetterMediaCache.ContainsKey(Strings.StrLeft(drive.Name, 2)))
								{
									m_HasEmptyOrDuplicateVolumeNames = true;
								}
								else
								{
									FixedDriveLetterMediaCache.Add(Strings.StrLeft(drive.Name, 2), drive.VolumeLabel);
								}

								// Check for duplicate drive letters
								if(MediaDriveLetterCache.ContainsKey(mediaName))
								{
									m_HasEmptyOrDuplicateVolumeNames = true;
								}
								else
								{
									MediaDriveLetterCache.Add(mediaName, Strings.StrLeft(drive.Name, 2));
								}

								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the drive key like "E:" for a label, ignoring case, or null when the medium is
		/// not mounted.
		/// </summary>
		public static string Medium2DriveLetter(string MediaName)
		{
			lock(SyncObject)
			{
				// Convert the volumename tot he drive letter
				string media = MediaName.ToUpper();
				if(MediaDriveLetterCache.ContainsKey(media))
				{
					return MediaDriveLetterCache[media];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Accepts "E", "E:" or "E:\\path"; only the first two characters are matched, and the
		/// result may be an empty label.
		/// </summary>
		public static string DriveLetter2Medium(string DriveLetter)
		{
			lock(SyncObject)
			{				
			// if the drive letter is longer than 2 characters then
				// strip off the drive letter
				string DLet = DriveLetter.ToUpper();
				if(DLet.Length > 2)
				{
					DLet = Strings.StrLeft(DLet, 2);
				}
			
				if(RemovableDriveLetterMediaCache.ContainsKey(DLet))
				{	
					return RemovableDriveLetterMediaCache[DLet];
				}
				else if(FixedDriveLetterMediaCache.ContainsKey(DLet))
				{
					return FixedDriveLetterMediaCache[DLet];
				}
				else
				{
					return null;
				}
			}
		}

        /// <summary>
        /// Any drive-letter path whose letter is absent from the fixed cache counts as removable,
        /// including letters of drives that are not present.
        /// </summary>
        public static bool IsRemovableDiskPath(string FName)
		{
            lock (SyncObject)
            {
                // This is a relative path so lets assume its not a removable drive
                if (FName.Length < 3)
                {
                    return false;
                }

                // Path is a full network path
                if (FName[0] == '\\')
                {
                    return false;
                }

                // Path is not a full drive letter path
                if (FName[1] != ':')
                {
                    return false;
                }

                // Path is a CDROM device, But not available so return true
                if(FName[0] == '?')
                {
                    return true;
                }
                else
                {
                    // Check if the Drive is in our list of fixed drives
                    // If not assume its removable
                    string DriveLetter = Strings.StrLeft(FName, 2).ToUpper();
                    // The fixed cache also holds network drives, so mapped network letters return
                    // false here.
                    return (FixedDriveLetterMediaCache.ContainsKey(DriveLetter) == false);
                }
            }

		}

		public static bool IsFixedDiskPath(string FName)
		{
			return !IsRemovableDiskPath(FName);
		} 

        public static bool IsNetworkDiskPath(string FName)
        {
            lock (SyncObject)
            {
                // This is a relative path so lets assume its not a removable drive
                if (FName.Length < 3)
                {
                    return false;
                }

                // Path is a CDROM device
                if (FName[0] == '?')
                {
                    return false;
                }

                if (FName[0] == '\\' && FName[1] == '\\')
                {
                    return true;
                }
                else
                { 
                    // Check if the path is in our list of network drives
                    //if so then return true other false
                    string DriveLetter = Strings.StrLeft(FName, 2).ToUpper();
                    return NetworkDriveLetterMediaCache.ContainsKey(DriveLetter);
                }
            }
        }

        /// <summary>
        /// Gives the medium to store with a file: the volume label for a known local drive,
        /// "\\\\server\\share" for a UNC path, otherwise the first path segment.
        /// </summary>
        public static string DriveVolumeLabel(string Name)
		{
            lock (SyncObject)
            {
                // check if no path was passed
                if (string.IsNullOrEmpty(Name))
                {
                    return "";
                }

                int pos;
                int end;

                // A local drive returns its medium if it is known
                if (Name[0] != '\\')
                {
                    // A known drive with an empty label gives an empty string here, which falls
                    // through to the path parsing below.
                    string Drive = DriveLetter2Medium(Strings.StrLeft(Name, 2).ToUpper() + "\\");
                    if (!string.IsNullOrEmpty(Drive))
                    {
                        return (Drive);
                    }
                }

                pos = 1;
                end = 0;

                // A UNC path returns its server and share
                if (Strings.StrLeft(Name, 2) == "\\\\")
                {
                    // StrMid counts from 1, so starting at 3 drops the leading two backslashes.
                    Name = Strings.StrMid(Name, 3);
                    if (Name.Trim() == "")
                    {
                        return "";
                    }

                    string[] parts = Name.Split('\\');
                    if (parts.Length > 1)
                    {
                        return "\\\\" + parts[0] + "\\" + parts[1];
                    }
                    return "\\\\" + parts[0];
                }

                // bypass \
                if (Strings.StrLeft(Name, 1) == "\\")
                {
                    pos = 2;
                }

                // Find next slash
                end = Strings.InStr(pos, Name, "\\");

                if (end > 0)
                {
                    return Strings.StrMid(Name, 1, end - 1);
                }

                // Nothing found return input
                return Name;

            }

        }

        /// <summary>
        /// Relocates a file saved on removable media to the letter its medium now has, e.g.
        /// "E:\\plan.xml" with medium "BACKUP" now on F: gives "F:\\plan.xml"; an empty string
        /// means the file was not found.
        /// </summary>
        public static string GetFullPath(string FName, string Medium)
		{
            lock (SyncObject)
            {

                if (String.IsNullOrEmpty(FName))
                {
                    return "";
                }

                // We are only concerned with remote paths
                if (IsRemovableDiskPath(FName) == false)
                {
                    return FName;
                }

                string Drive = Medium2DriveLetter(Medium);
                if (String.IsNullOrEmpty(Drive) == false)
                {
                    // Drops the old drive letter and colon, keeping the rest of the path.
                    FName = Strings.StrMid(FName, 3);
                    bool   RelativePath = (Strings.StrLeft(FName, 1) != @"\");
                    FName = Strings.BackSlash(Drive, RelativePath) + FName;
                    if (System.IO.File.Exists(FName))
                    {
                        return FName;
                    }

                    return "";
                }

                return "";

            }

        }

        /// <summary>
        /// Checks a UNC medium directly; otherwise only the drive root of Path is checked, e.g.
        /// "Z:" becomes "Z:\\". Path and MediaName must not be null.
        /// </summary>
        public static bool NetworkDriveAvailable(string Path, string MediaName)
        {
            if (Strings.StrLeft(MediaName, 2) == "\\\\")
            {
                return Strings.DirExists(MediaName);
            }
            else if (Path.Length >= 2 && Path[1] == ':')
            {
                if (Path.Length == 2)
                {
                    Path += "\\"; // avoid problems with root drive
                }
                return Strings.DirExists(Strings.StrLeft(Path, 3));
            }
            else
            {
                return false;
            }
        }


        #endregion
    }
}
