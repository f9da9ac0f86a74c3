/*
 * Marks how FTP content compares between two sides, and whether content is binary or text.
 */
namespace ZalmeLin.Integration.Ftp
{
	public enum EnumFtpContentStatus{Identity, Modify, New, Delete}

	public enum EnumContentType {Unknown, Binary, Text}
}
