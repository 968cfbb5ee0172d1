namespace SE.Explorer.Tabs.View.Pdf.Wrappers
{
	/// <summary>
	/// Summary description for FileDjVu.
	/// </summary>
	public class FileDjVu : FileBase
	{
		public FileDjVu() : base("63DF9849-DA10-4213-9457-625B2AC92893")
		{
		}
	}
}
