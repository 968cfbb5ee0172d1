namespace SE.IO.RAPI
{
	public sealed class CERegistry
	{
		/// <summary>Windows CE RAPI HKEY_LOCAL_MACHINE constant</summary>
		public static readonly CERegistryKey LocalMachine = new CERegistryKey(0x80000002, @"\HKEY_LOCAL_MACHINE", true, true);
		/// <summary>Windows CE RAPI HKEY_CURRENT_USER constant</summary>
		public static readonly CERegistryKey CurrentUser = new CERegistryKey(0x80000001, @"\HKEY_CURRENT_USER", true, true);
		/// <summary>Windows CE RAPI HKEY_CLASSES_ROOT constant</summary>
		public static readonly CERegistryKey ClassesRoot = new CERegistryKey(0x80000000, @"\HKEY_CLASSES_ROOT", true, true);
		/// <summary>Windows CE RAPI HKEY_USERS constant</summary>
		public static readonly CERegistryKey Users = new CERegistryKey(0x80000003, @"\HKEY_USERS", true, true);

	}
}
