namespace SE.IO.Ftp
{
	/// <summary>
	/// A connection to an FTP server, handed on by the FTP delete request.
	/// </summary>
	public class FtpClient
	{
	}
}
