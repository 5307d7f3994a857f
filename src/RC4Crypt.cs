/*
 * Implements the RC4 stream cipher on bytes, plus string wrappers. GetKey builds a 256-entry
 * permutation from the password, and Encrypt XORs the data with the keystream drawn from it. The
 * string forms carry ciphertext as uppercase hex. Because XOR with the same keystream undoes
 * itself, Decrypt just calls Encrypt.
 */
using System.Text;

public class RC4Crypt 
{

    private static byte[] GetKey(byte[] pass, int kLen)
    { 
        
        // mBox starts as the identity permutation. It is then shuffled by swaps driven by the
        // password bytes, cycling through pass when it is shorter than kLen.
        byte[] mBox = new byte[kLen];
        for (long i = 0; i < kLen; i++)
        {
            mBox[i] = (byte)i;
        }

        long j = 0;
        for (long i = 0; i < kLen; i++)
        { 
            j = (j + mBox[i] + pass[i % pass.Length]) % (kLen);
            byte temp = mBox[i];
            mBox[i] = mBox[j];
            mBox[j] = temp;
        }
        return mBox;     
    }

    public static byte[] HexToByte(string szHex)
    {
        int nLen = szHex.Length;
        if (nLen <= 0 || nLen % 2 != 0) 
        { 
            return null;
        }
        int nByteLen = nLen / 2;
        byte[] tmpByte = new byte[nByteLen];
        uint fromAscii, toAscii;
        for (int i = 0; i < nByteLen; i++)
        {
            fromAscii = (uint)szHex[i * 2];
            // Digits subtract '0' and letters subtract 55, so 'B' (66) becomes 11. Lowercase
            // letters land above 15 and make the whole result null.
            fromAscii -= (uint)(fromAscii >= 'A' ? 55 : '0');
            if (fromAscii >= 16)
            {
                return null;
            }
            toAscii = (uint)szHex[i * 2 + 1];
            toAscii -= (uint)(toAscii >= 'A' ? 55 : '0');
            if (toAscii >= 16)
            {
                return null;
            }
            // The high nibble comes first: "3C" gives 3 * 16 + 12 = 60.
            tmpByte[i] = (byte)(fromAscii * 16 + toAscii);
        }
        return tmpByte;
    }


    public static string ByteToHex(byte[] vByte)
    {
        if (vByte == null || vByte.Length < 1)
        {
            return null;
        }
        StringBuilder strRet = new StringBuilder(vByte.Length * 2);
        for (int i = 0; i < vByte.Length; i++)
        {
            if (vByte[i] < 0)
            {
                return null;
            }
            uint fromInt = (uint)vByte[i] / 16;
            // Adding 55 maps 10 to 15 onto 'A' to 'F', and adding 48 maps 0 to 9 onto digits. The
            // output is uppercase hex that HexToByte can read back.
            strRet.Append((char)(fromInt + (fromInt > 9 ? 55 : 48)));
            fromInt = (uint)vByte[i] % 16;
            strRet.Append((char)(fromInt + (fromInt > 9 ? 55 : 48)));

        }
        return strRet.ToString();

    }

    public static string Decrypt(string data, string pass)
    {
        byte[] dataByte = HexToByte(data);
        byte[] passByte = System.Text.Encoding.UTF8.GetBytes(pass);
        byte[] tmpByte = Encrypt(dataByte, passByte);

      
        return System.Text.Encoding.UTF8.GetString(tmpByte);        
    }

    public static string Encrypt(string data, string pass)
    {
        byte[] dataByte = System.Text.Encoding.UTF8.GetBytes(data);
        byte[] passByte = System.Text.Encoding.UTF8.GetBytes(pass);
        byte[] tmpByte = Encrypt(dataByte, passByte);
   
        return ByteToHex(tmpByte);
    }

    public static byte[] Encrypt(byte[] data, byte[] pass)
    {
        if (data == null || pass == null)
        {
            return null;
        }
        byte[] cipherByte = new byte[data.Length];
        
        long t = 0;
        long i = 0;
        // A fresh key box is built on every call, so each message starts the keystream from its
        // beginning.
        byte[] mBox = GetKey(pass, 256);
        for (long j = 0; j < data.Length; j++)
        {            
            t = (t + 1) % (mBox.Length);
            i = (i + mBox[t]) % mBox.Length;

            byte temp = mBox[t];
            mBox[t] = mBox[i];
            mBox[i] = temp;

            byte a = data[j];
            // The keystream byte is chosen after the swap, indexed by the sum of the two swapped
            // entries modulo 256.
            byte b = mBox[(mBox[t] + mBox[i]) % mBox.Length];

            cipherByte[j] = (byte)(a ^ b);
        }
        
        return cipherByte;
    }

    public static byte[] Decrypt(byte[] data, byte[] pass)
    {
        return Encrypt(data, pass);
    }
}
