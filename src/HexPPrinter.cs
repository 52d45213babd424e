/*
 * Formats byte ranges as text: each byte becomes two uppercase hex digits, or a printable ASCII
 * character.
 */
using System;
using System.Text;

/// <summary>
/// Hex Pretty Printer and Opaque Byte Array Pretty Printer
/// </summary>
public static class HexPPrinter {
	private const int HexLineLength = 16;

	private const string HexBlockSeparator = "  ";

	[ThreadStatic]
	private static StringBuilder stringBuilder; 

	private static void ByteToHex(StringBuilder sb, byte[] b, int offset, int len) {
		// Reads b[offset] through b[offset + len - 1], and that range must lie inside b.
		for (int i = offset; i < offset + len; i++) {
			sb.Append(b[i].ToString("X2"));
		}
	}

	private static void ByteToASCII(StringBuilder sb, byte[] b, int offset, int len) {
		for (int j = offset; j < offset + len; j++) {
			byte c = b[j];
			// Only bytes 32 to 126 print as themselves; 0x0A, for example, appends '.'.
			if (c < 32 || c >= 127)
				sb.Append('.');
			else 
				sb.Append((char)c);
		}
	}
}
