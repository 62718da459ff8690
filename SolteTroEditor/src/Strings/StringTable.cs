/*
 * Serves fixed strings by index, decoded from one byte table that the static constructor
 * transforms in place when the type is first used. Each GetStringN accessor returns its slot from
 * StringCache if it is already filled. On the first call it asks LoadString to decode a fixed
 * offset and length as UTF-8 and store the result. The slots lie end to end, so each offset equals
 * the previous offset plus the previous length.
 */
namespace Strings;

using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable {

	/// <summary>
	/// Holds the transformed bytes once the static constructor has run, and LoadString reads only
	/// that form.
	/// </summary>
	internal static byte[] EncodedBytes;
	/// <summary>
	/// Has one slot per accessor, and a null slot means that string has not been decoded yet.
	/// </summary>
	internal static string[] StringCache;

	/// <summary>
	/// Decodes count bytes starting at offset and stores them in slot index before returning them.
	/// There is no locking, so concurrent first calls may each decode the slot, and they store
	/// equal strings.
	/// </summary>
	private static string LoadString(int index, int offset, int count) {
		string value = Encoding.UTF8.GetString(EncodedBytes, offset, count);
		StringCache[index] = value;
		return value;
	}

	public static string GetString0() {
		// On a cache hit, ?? returns the stored string. On a miss it falls through to LoadString,
		// which reads bytes 0 to 11 for slot 0.
		return StringCache[0] ?? LoadString(0, 0, 12);
	}

	public static string GetString1() {
		// Offset 12 is slot 0's offset 0 plus its 12 bytes. The next slot then starts at 12 + 41 =
		// 53, matching GetString2.
		return StringCache[1] ?? LoadString(1, 12, 41);
	}

	public static string GetString2() {
		return StringCache[2] ?? LoadString(2, 53, 2);
	}

	public static string GetString3() {
		return StringCache[3] ?? LoadString(3, 55, 24);
	}

	public static string GetString4() {
		return StringCache[4] ?? LoadString(4, 79, 5);
	}

	public static string GetString5() {
		return StringCache[5] ?? LoadString(5, 84, 45);
	}

	public static string GetString6() {
		return StringCache[6] ?? LoadString(6, 129, 9);
	}

	public static string GetString7() {
		return StringCache[7] ?? LoadString(7, 138, 9);
	}

	public static string GetString8() {
		return StringCache[8] ?? LoadString(8, 147, 7);
	}

	public static string GetString9() {
		return StringCache[9] ?? LoadString(9, 154, 12);
	}

	public static string GetString10() {
		return StringCache[10] ?? LoadString(10, 166, 13);
	}

	public static string GetString11() {
		return StringCache[11] ?? LoadString(11, 179, 14);
	}

	public static string GetString12() {
		return StringCache[12] ?? LoadString(12, 193, 19);
	}

	public static string GetString13() {
		return StringCache[13] ?? LoadString(13, 212, 21);
	}

	public static string GetString14() {
		return StringCache[14] ?? LoadString(14, 233, 11);
	}

	public static string GetString15() {
		return StringCache[15] ?? LoadString(15, 244, 16);
	}

	public static string GetString16() {
		return StringCache[16] ?? LoadString(16, 260, 18);
	}

	public static string GetString17() {
		return StringCache[17] ?? LoadString(17, 278, 24);
	}

	public static string GetString18() {
		// Resources.LoadBitmapOne passes this string to ResourceManager.GetObject as a resource
		// name.
		return StringCache[18] ?? LoadString(18, 302, 16);
	}

	public static string GetString19() {
		// Resources.LoadBitmapTwo passes this string to ResourceManager.GetObject as a resource
		// name.
		return StringCache[19] ?? LoadString(19, 318, 13);
	}

	public static string GetString20() {
		return StringCache[20] ?? LoadString(20, 331, 10);
	}

	public static string GetString21() {
		return StringCache[21] ?? LoadString(21, 341, 22);
	}

	public static string GetString22() {
		return StringCache[22] ?? LoadString(22, 363, 47);
	}

	public static string GetString23() {
		return StringCache[23] ?? LoadString(23, 410, 49);
	}

	public static string GetString24() {
		return StringCache[24] ?? LoadString(24, 459, 57);
	}

	public static string GetString25() {
		return StringCache[25] ?? LoadString(25, 516, 43);
	}

	public static string GetString26() {
		return StringCache[26] ?? LoadString(26, 559, 44);
	}

	public static string GetString27() {
		return StringCache[27] ?? LoadString(27, 603, 22);
	}

	public static string GetString28() {
		return StringCache[28] ?? LoadString(28, 625, 21);
	}

	public static string GetString29() {
		return StringCache[29] ?? LoadString(29, 646, 11);
	}

	public static string GetString30() {
		// A count of 0 makes GetString return an empty, non-null string. The slot is therefore
		// cached after the first call like every other slot.
		return StringCache[30] ?? LoadString(30, 657, 0);
	}

	static StringTable() {
		// Has 31 slots, matching the accessors GetString0 through GetString30.
		StringCache = new string[31];
		EncodedBytes = new byte[] { 230, 194, 221, 227, 199, 206, 194, 215, 202, 204, 206, 198, 242, 207, 205, 214, 254, 215, 212, 240, 205, 252, 211, 205, 203, 225, 217, 214, 222, 195, 246, 204, 198, 226, 253, 195, 231, 238, 226, 247, 234, 236, 238, 230, 217, 212, 202, 181, 163, 170, 169, 169, 167, 217, 175, 230, 162, 169, 244, 163, 235, 173, 239, 164, 208, 143, 218, 148, 212, 148, 222, 215, 134, 209, 157, 207, 157, 212, 153, 164, 136, 146, 153, 149, 170, 151, 149, 142, 177, 156, 158, 133, 132, 152, 152, 188, 185, 136, 167, 185, 183, 157, 165, 170, 170, 183, 130, 184, 138, 174, 177, 143, 179, 186, 182, 163, 182, 176, 178, 186, 141, 128, 158, 227, 225, 230, 229, 231, 29, 104, 64, 72, 64, 65, 73, 65, 2, 19, 99, 73, 71, 73, 74, 64, 86, 27, 9, 94, 74, 111, 93, 83, 87, 95, 87, 69, 98, 94, 89, 80, 88, 126, 100, 101, 107, 125, 107, 121, 86, 106, 109, 100, 84, 114, 104, 105, 127, 105, 41, 105, 119, 124, 104, 104, 96, 118, 82, 126, 110, 64, 117, 99, 15, 27, 1, 10, 26, 26, 30, 8, 32, 12, 24, 35, 9, 19, 16, 10, 23, 62, 22, 29, 14, 22, 31, 9, 7, 1, 21, 51, 25, 15, 54, 26, 62, 63, 39, 36, 12, 42, 43, 36, 44, 51, 50, 46, 33, 53, 33, 54, 41, 25, 57, 43, 46, 54, 63, 41, 39, 33, 53, 19, 57, 47, 0, 58, 218, 238, 198, 205, 222, 198, 207, 217, 215, 209, 197, 227, 201, 223, 240, 202, 202, 249, 221, 222, 215, 209, 233, 206, 215, 193, 243, 222, 216, 195, 198, 218, 230, 204, 220, 200, 251, 235, 229, 226, 199, 231, 233, 245, 233, 245, 240, 236, 249, 240, 199, 251, 241, 235, 232, 242, 255, 162, 166, 233, 167, 161, 224, 252, 137, 128, 183, 157, 129, 159, 221, 219, 154, 210, 214, 128, 146, 130, 137, 149, 149, 198, 131, 201, 131, 137, 147, 145, 135, 158, 149, 204, 128, 152, 152, 128, 167, 174, 245, 178, 254, 245, 130, 249, 191, 167, 130, 163, 167, 169, 160, 181, 187, 168, 171, 228, 184, 173, 185, 172, 167, 182, 190, 178, 175, 234, 175, 229, 87, 17, 95, 64, 74, 91, 68, 16, 89, 18, 93, 27, 81, 78, 64, 81, 82, 100, 76, 64, 78, 90, 1, 70, 0, 78, 82, 80, 88, 83, 70, 80, 96, 110, 107, 125, 51, 105, 126, 104, 115, 118, 101, 111, 101, 126, 57, 126, 42, 102, 34, 110, 119, 123, 104, 117, 47, 104, 33, 108, 44, 96, 125, 113, 30, 3, 55, 29, 23, 31, 9, 80, 25, 81, 29, 4, 23, 18, 5, 9, 19, 1, 29, 11, 67, 25, 14, 24, 3, 6, 21, 31, 21, 14, 73, 14, 122, 54, 114, 62, 39, 43, 56, 37, 127, 56, 113, 60, 124, 48, 45, 33, 46, 51, 7, 45, 39, 47, 57, 96, 41, 97, 45, 107, 49, 54, 61, 59, 151, 208, 155, 212, 207, 201, 205, 201, 199, 158, 212, 216, 214, 194, 153, 204, 212, 129, 203, 205, 223, 205, 200, 226, 193, 210, 221, 193, 218, 210, 137, 133, 176, 229, 234, 214, 253, 238, 225, 253, 238, 230, 243, 188, 253, 183, 249, 228, 252, 250, 252, 252, 163, 235, 229, 237, 247, 174, 255, 228, 226, 173, 231, 225, 139, 153, 156, 182, 157, 142, 129, 157, 142, 134, 221, 209, 220, 137, 134, 186, 137, 154, 149, 137, 146, 154, 143, 192, 137, 195, 141, 153, 159, 144, 156, 133, 171, 184, 187, 244, 168, 189, 169, 188, 183, 166, 174, 162, 191, 250, 191, 245, 167, 183, 183, 174, 174, 190, 175, 174, 239, 181, 162, 180, 167, 162, 177, 187, 73, 82, 21, 82, 30, 82, 77, 73, 71, 64, 76, 72, 69, 76, 95, 21, 71 };
		// Each byte is XORed with its own index and with 170. The cast to byte keeps the low 8
		// bits, so for index 300 only 300 & 255 = 44 affects the result. Applying the same XOR
		// twice would restore the stored bytes, so this loop must run only once. The static
		// constructor guarantees that by running before any accessor.
		for (int index = 0; index < EncodedBytes.Length; index++) {
			EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
		}
	}
}
