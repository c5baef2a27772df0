// Replaces the Registry library: the Windows registry through Microsoft.Win32 (Mono keeps it in files).
namespace Registry {
	public class Registry {
		private Microsoft.Win32.RegistryKey root=Microsoft.Win32.Registry.CurrentUser;
		/// <summary>0x80000001 is HKEY_CURRENT_USER, 0x80000002 HKEY_LOCAL_MACHINE.</summary>
		public void RootKey(uint key) {
			root=Microsoft.Win32.RegistryKey.OpenBaseKey((Microsoft.Win32.RegistryHive)unchecked((int)key), Microsoft.Win32.RegistryView.Default);
		}
		/// <summary>A missing key or value reads as null.</summary>
		public object GetValue(string subKey, string name) {
			using (Microsoft.Win32.RegistryKey key=root.OpenSubKey(subKey.TrimEnd('\\')))
				return key==null ? null : key.GetValue(name);
		}
		/// <summary>A missing key has no subkeys.</summary>
		public string[] GetSubKeyNames(string subKey) {
			using (Microsoft.Win32.RegistryKey key=root.OpenSubKey(subKey))
				return key==null ? new string[0] : key.GetSubKeyNames();
		}
		/// <summary>A missing key has no values.</summary>
		public string[] GetValueNames(string subKey) {
			using (Microsoft.Win32.RegistryKey key=root.OpenSubKey(subKey))
				return key==null ? new string[0] : key.GetValueNames();
		}
		public void CreateSubKey(string parent, string subKey) {
			root.CreateSubKey((parent+"\\"+subKey).Trim('\\')).Close();
		}
		public void SetStringValue(string subKey, string name, string value) {
			using (Microsoft.Win32.RegistryKey key=root.CreateSubKey(subKey))
				key.SetValue(name, value);
		}
	}
}
