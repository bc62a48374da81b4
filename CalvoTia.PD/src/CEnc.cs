/*
 * Derives the values a PDF needs for password protection and encrypts strings with them, using a
 * hand-built MD5 and RC4. SetFileId hashes the output file name into e.FileId. SetPasswordStrings
 * then fills e.OwnerString, and from that string and the file id it fills e.UserString and the
 * document key e.EncKey. EncryptString turns e.EncKey plus an object and generation number into a
 * per-object key. The calls must come in that order, because each step reads what the one before
 * stored on e. Every hash runs through one ClsMd5 object: MdBegin creates it, MdPass feeds it one
 * byte at a time and runs MdTransform on each full 64-byte block, and MdEnd pads it and writes the
 * 16-byte digest.
 */
using System;
using System.Windows.Forms;


namespace CalvoTia.PD
{
    /// <summary>
    /// Computes the per-document password strings and the 16-byte key, and encrypts strings with MD5
    /// and RC4 as 128-bit PDF security (revision 3) requires. The MD5 here is built from scratch in
    /// the class.
    /// </summary>
    class CEnc : COp
    {
        /// <summary>
        /// Error number set by EncError, kept alongside MsgDesc.
        /// </summary>
        internal int ErrorCode;

        /// <summary>
        /// Fixed 32-byte table that fills out any password shorter than 32 bytes and seeds the user
        /// string; changing any byte changes every derived string and key.
        /// </summary>
        byte[] PaddingStr = new byte [32] {
                                          0x28, 0xBf, 0x4e, 0x5e, 0x4e, 0x75, 0x8a, 0x41,
                                          0x64, 0x00, 0x4e, 0x56, 0xff, 0xfa, 0x01, 0x08,
                                          0x2e, 0x2e, 0x00, 0xb6, 0xd0, 0x68, 0x3e, 0x80,
                                          0x2f, 0x0c, 0xa9, 0xfe, 0x64, 0x53, 0x69, 0x7a};

        /// <summary>
        /// Text of the last error, set by EncError and shown in a message box.
        /// </summary>
        internal string MsgDesc = "";

        // constructor
        internal CEnc(Pdn Pdn) : base(Pdn)
        {
        }

        
        #region EncrpytStrings
        //0911 
        internal void EncryptString(char[] str, int StrLen, UInt32 obj, UInt32 rev)
        {
            // Each char is narrowed to its low byte, so characters above 255 lose their high bits;
            // the encrypted bytes come back as chars 0 to 255, and only the first StrLen chars are
            // touched.
            byte[] bstr = new byte[StrLen];
            for (int i = 0; i < StrLen; ++i) bstr[i] = (byte)str[i];
            EncryptString(bstr, StrLen, obj, rev);
            for (int i = 0; i < StrLen; ++i) str[i] = (char)bstr[i];
        }

        //0911
        internal void EncryptString(byte[] str, int StrLen, UInt32 obj, UInt32 rev)
        {
            byte[] key = new byte[16];

            CEnc.ClsMd5 md = MdBegin();
            // The 16 bytes of the document key go in, then 3 object bytes and 2 generation bytes.
            for (int i = 0; i < 16; ++i) MdPass(md, e.EncKey[i]);

            // Bytes go in low byte first, so obj 0x012345 adds 45, 23, 01; object bits above 24
            // and generation bits above 16 are dropped.
            MdPass(md, (byte)(obj & 0xff));
            MdPass(md, (byte)((obj >> 8) & 0xff));
            MdPass(md, (byte)((obj >> 16) & 0xff));
            MdPass(md, (byte)(rev & 0xff));
            MdPass(md, (byte)((rev >> 8) & 0xff));
            // The full 16-byte digest becomes the RC4 key; RC4 only XORs, so the same call with
            // the same object and generation decrypts.
            MdEnd(md, key);

            //09100913
            RC4(str, StrLen, key, 16);
        }

        //0911
        internal void SetPasswordStrings(string OwnPass,     //0913
                                         string UserPass)    //0913
         {
            // The owner string comes first because MakeEncKey, reached through GetUserStr, hashes
            // e.OwnerString; e.FileId must already have been set by SetFileId.
            GetOwnerStr(OwnPass, UserPass, e.OwnerString);

            GetUserStr(UserPass, e.PermFlagsOrg, e.OwnerString, e.FileId,
                16, e.UserString, e.EncKey);
        }


        //0911
        internal void SetFileId()
        {
            // The file id is the MD5 of the output file name, each char cut to its low byte, so it
            // changes whenever the output path changes.
            CEnc.ClsMd5 md = MdBegin();
            for (int i = 0; i < e.OutFile.Length; ++i) MdPass(md, (byte)e.OutFile[i]);
            MdEnd(md, e.FileId);
        }

        //0911
        internal void GetOwnerStr(string OwnPass,  //0913
                                  string UserPass, //0913
                                  byte[] OwnStr)
        {
            // Only the first 32 bytes of this buffer are ever filled or read.
            byte[] UserPass32 = new byte[32 + 18];

            byte[] key = new byte[16];
            int rev, UserLen, keylen = 16;

            // An empty owner password falls back to the user password, so both then hash to the
            // same key.
            if (OwnPass.Length == 0)
                OwnPass = UserPass;

            // Copies at most 32 chars, each cut to its low byte; rev then holds how many were
            // copied. Example: "abc" gives rev 3, and bytes 3 to 31 take PaddingStr[0] to
            // PaddingStr[28].
            for (UserLen = 0; UserLen < (int)OwnPass.Length && UserLen < 32; UserLen++) //0913
                UserPass32[UserLen] = (byte)OwnPass[UserLen];
            rev = UserLen;
            for (UserLen = rev; UserLen < 32; UserLen++)
                UserPass32[UserLen] = PaddingStr[UserLen - rev];

            // The padded owner password is hashed and then rehashed 50 times; the result keys the
            // encryption of the padded user password below.
            CEnc.ClsMd5 md = MdBegin();
            for (UserLen = 0; UserLen < 32; UserLen++)             MdPass(md, UserPass32[UserLen]);
            MdEnd(md, key);
            HashFiftyTimes(key);

            // The same buffer is refilled with the padded user password, overwriting the owner
            // password.
            for (UserLen = 0; UserLen < (int)UserPass.Length && UserLen < 32; UserLen++) //0913
                UserPass32[UserLen] = (byte)UserPass[UserLen];
            rev = UserLen;
            for (UserLen = rev; UserLen < 32; UserLen++)
                UserPass32[UserLen] = PaddingStr[UserLen - rev];

            // RC4 uses the 16 bytes of the owner-password hash as its key, then 19 more times that
            // key with each byte XORed with the round number.
            RC4TwentyTimes(UserPass32, 32, key, keylen);

            // OwnStr must hold 32 bytes; it receives the encrypted padded user password.
            for (UserLen = 0; UserLen < 32; UserLen++) OwnStr[UserLen] = UserPass32[UserLen];
        }



        //0911
        internal void GetUserStr(string UserPass, //0913
                              UInt32 PermVal,   //0911
                              byte[] OwnStr,    //0911
                              byte[] id,        //0911
                              int IdLen,        //0912
                              byte[] UserStr,   //0911
                              byte[] key)       //0911
        {
            int i;

            int keylen = 16;

            // The key is derived first because the RC4 passes below need it; it also reaches the
            // caller through key.
            MakeEncKey(UserPass, PermVal, OwnStr, id, IdLen, key);

            // The user string is the MD5 of the padding table and the file id, encrypted with the
            // derived key and then 19 more times with each key byte XORed with the round number. Its
            // last 16 bytes stay the end of the padding table.
            for (i = 0; i < 32; ++i) UserStr[i] = PaddingStr[i];
            CEnc.ClsMd5 md = MdBegin();
            for (i = 0; i < 32; ++i) MdPass(md, PaddingStr[i]);
            for (i = 0; i < IdLen; ++i) MdPass(md, id[i]);
            MdEnd(md, UserStr);

            RC4TwentyTimes(UserStr, 16, key, keylen);
        }

        //0911
        internal void MakeEncKey(string password, //0913
                                UInt32  PermVal,  //0911
                                byte[]  OwnStr,   //0911
                                byte[]  id,       //0911
                                int     IdLen,    //0912
                                byte[]  key)      //0911
        {
            // Only the first 32 bytes of this buffer are used.
            byte[] UserPass32 = new byte[32 + 18];

            byte[] hash = new byte[16];
            int rev;
            int UserLen, keylen = 16;

            // Same 32-byte truncation and padding as in GetOwnerStr.
            for (UserLen = 0; UserLen < (int)password.Length && UserLen < 32; UserLen++) //0913
                UserPass32[UserLen] = (byte)password[UserLen];
            rev = UserLen;
            for (UserLen = rev; UserLen < 32; UserLen++)
                UserPass32[UserLen] = PaddingStr[UserLen - rev];

            // The hash covers, in this order, the padded password (32 bytes), the owner string
            // (32), the permission value (4, low byte first) and IdLen bytes of the file id.
            // Example: PermVal 0xFFFFF0C4 adds C4, F0, FF, FF.
            CEnc.ClsMd5 md = MdBegin();
            for (UserLen = 0; UserLen < 32; UserLen++) MdPass(md, (byte)UserPass32[UserLen]);
            for (UserLen = 0; UserLen < 32; UserLen++) MdPass(md, OwnStr[UserLen]);

            MdPass(md, (byte)(PermVal & 0xff));
            MdPass(md, (byte)((PermVal >> 8) & 0xff));
            MdPass(md, (byte)((PermVal >> 16) & 0xff));
            MdPass(md, (byte)((PermVal >> 24) & 0xff));

            for (UserLen = 0; UserLen < IdLen; UserLen++) MdPass(md, id[UserLen]);
            MdEnd(md, hash); //0911
            HashFiftyTimes(hash);

            // The keylen (16) bytes of the hash become the key, so key must hold at least 16
            // bytes.
            for (UserLen = 0; UserLen < keylen; UserLen++) key[UserLen] = hash[UserLen];
        }

        // Revision 3 hashes a 16-byte hash 50 times more.
        private void HashFiftyTimes(byte[] hash)
        {
            // Each round hashes exactly 16 bytes, and all of them are passed before MdEnd
            // overwrites the same array, so one array serves as input and output; with the first
            // hash that makes 51 in all.
            for (int n = 0; n < 50; n++)
            {
                CEnc.ClsMd5 md = MdBegin();
                for (int i = 0; i < 16; i++) MdPass(md, hash[i]);
                MdEnd(md, hash);
            }
        }

        // Revision 3 encrypts with the key, then 19 more times with each key byte XORed with the
        // round number.
        private void RC4TwentyTimes(byte[] text, int TextLen, byte[] key, int KeyLen)
        {
            // Round 0 XORs with 0 and so uses the key unchanged; round 5 turns key byte 0x3A into
            // 0x3F. Each RC4 call restarts from a fresh state, so the 20 passes stack on the same
            // text. KeyLen must not exceed the length of key.
            byte[] k = new byte[KeyLen];
            for (int n = 0; n <= 19; ++n)
            {
                for (int i = 0; i < KeyLen; ++i) k[i] = (byte)(key[i] ^ n);
                RC4(text, TextLen, k, KeyLen);
            }
        }

        //0912
        internal void RC4(byte[] text, int TextLen, byte[] key, int KeyLen)
        {
            // RC4: the key scrambles the state array, which then yields one keystream byte per
            // text byte, XORed in place. KeyLen must be above zero for the modulo below.
            int[] sbox = new int[256];

            int x, y, tmp;

            for (x = 0; x < 256; ++x) sbox[x] = x;

            for (x = y = 0; x < 256; ++x)
            {
                // The key repeats: with KeyLen 16, sbox index 17 uses key[1].
                y = (y + sbox[x] + key[x % KeyLen]) % 256;
                tmp = sbox[x];
                sbox[x] = sbox[y];
                sbox[y] = tmp;
            }

            // Both indices restart at zero, so each call begins its keystream from the first byte.
            x = y = 0;

            for (int i = 0; i < TextLen; ++i)
            {
                x = (x + 1) % 256;
                y = (y + sbox[x]) % 256;
                tmp = sbox[y];
                sbox[y] = sbox[x];
                sbox[x] = tmp;
                byte bt = (byte)sbox[(sbox[x] + sbox[y]) % 256];
                text[i] ^= bt;
            }
        }
        #endregion EncrpytStrings


        #region MethodsAndProcedures
        //0911
        internal CEnc.ClsMd5 MdBegin()
        {
            int i;

            // Each hash gets a fresh state: the four chaining words start from fixed values, and
            // the bit count and block are cleared.
            CEnc.ClsMd5 mdlet = new CEnc.ClsMd5();
            mdlet.buf[0] = 0x67452301;
            mdlet.buf[1] = 0xefcdab89;
            mdlet.buf[2] = 0x98badcfe;
            mdlet.buf[3] = 0x10325476;

            mdlet.count[0] = mdlet.count[1] = 0;
            for (i = 0; i < 16; ++i)    mdlet.data[i]  = 0;
            mdlet.pos  = 0;

            return mdlet;
        }

        //0911
        private void MdPass(CEnc.ClsMd5 md, //0913
                           byte chr)
        {
            // Bytes pack low byte first into 32-bit words: the byte at pos 5 lands in data[1],
            // bits 8 to 15. The OR works only because data is zeroed beforehand, by MdBegin and by
            // the reset below.
            md.data[md.pos / 4] |= ((uint)chr) << ((md.pos % 4) * 8);
            // After the 64th byte the block is folded into buf and cleared for the next one.
            if (++md.pos >= 64)
            {
                MdTransform(md.buf, md.data);
                md.pos = 0;
                for (int i = 0; i < 16; ++i) md.data[i] = 0;
            }

            // increment bitcount
            // should overflow when data reaches 2^64 bits
            UInt32 prev = md.count[0];
            // count is a 64-bit bit total split over two words; when the low word wraps to below
            // its old value, the carry goes into count[1].
            md.count[0] += 8;
            if ((prev & 0xffffffff) > (md.count[0] & 0xffffffff)) ++md.count[1];
        }


        //0911
        private void MdEnd(CEnc.ClsMd5 md, //0913
                           byte[]  hash)
        {
            int i;
            // The length is copied before padding because the padding bytes also go through MdPass
            // and would raise the count.
            UInt32[] count = new uint[2];
            for (i = 0; i < 2; ++i) count[i] = md.count[i];

            // add padding (first the terminating 1 bit then the zero bits)
            MdPass(md, 0x80);
            while (md.pos != 56) MdPass(md, 0);

            // The 64-bit length, low word first and each word low byte first, fills positions 56
            // to 63, so the last MdPass completes a block and runs MdTransform. Example: 32 input
            // bytes give count 256; padding is 0x80 plus 23 zero bytes, then 00 01 00 00 00 00 00
            // 00.
            for (i = 0; i < 2; ++i)
            {
                MdPass(md, (byte)(count[i] & 0xff));
                MdPass(md, (byte)((count[i] >> 8) & 0xff));
                MdPass(md, (byte)((count[i] >> 16) & 0xff));
                MdPass(md, (byte)((count[i] >> 24) & 0xff));
            }

            // read hash
            for (i = 0; i < 4; ++i)
            {
                // The digest is the four chaining words, each low byte first, so hash must hold 16
                // bytes; the state is left spent and a new MdBegin is needed for every hash.
                hash[4 * i + 0] = (byte)(md.buf[i] & 0xff);
                hash[4 * i + 1] = (byte)((md.buf[i] >> 8) & 0xff);
                hash[4 * i + 2] = (byte)((md.buf[i] >> 16) & 0xff);
                hash[4 * i + 3] = (byte)((md.buf[i] >> 24) & 0xff);
            }
        }

        //0912
        internal UInt32 F1(UInt32 x, UInt32 y, UInt32 z) //0912
        {
            // Bitwise choice: each result bit is y's bit where x has a 1 and z's bit where x has a
            // 0.
            return z ^ (x & (y ^ z));
        }
        
        internal UInt32 F2(UInt32 x, UInt32 y, UInt32 z) //0912
        {
            // The same choice with the roles moved: x's bit where z has a 1, else y's bit.
            return F1(z, x, y);
        }

        internal UInt32 F3(UInt32 x, UInt32 y, UInt32 z) //0912
        {
            // Bitwise parity of the three inputs.
            return x ^ y ^ z;
        }

        internal UInt32 F4(UInt32 x, UInt32 y, UInt32 z) //0912
        {
            // x | ~z sets every bit where z is 0 before the XOR with y.
            return y ^ (x | (~z));
        }

        //0912
        internal void MD5STEP1(ref UInt32 w, UInt32 x, UInt32 y, UInt32 z, //0912
                                UInt32 data, UInt32 s)
        {
            // One step: add the round function and the data word (already plus its constant) to w,
            // rotate left by s, then add x. All s values here lie from 4 to 23, so both shift
            // counts stay between 1 and 31; uint sums wrap modulo 2^32.
            w = w + (F1(x, y, z) + data);
            w = (w << (int)s) | ((w & 0xffffffffU) >> (int)(32-s));  
            w = w + x;
        }

        internal void MD5STEP2(ref UInt32 w, UInt32 x, UInt32 y, UInt32 z, //0912
                                UInt32 data, UInt32 s)
        {
            // Same step with F2, used by the second round.
            w = w + (F2(x, y, z) + data);
            w = (w << (int)s) | ((w & 0xffffffffU) >> (int)(32 - s));  
            w = w + x;
        }

        internal void MD5STEP3(ref UInt32 w, UInt32 x, UInt32 y, UInt32 z, //0912
                                UInt32 data, UInt32 s)
        {
            // Same step with F3, used by the third round.
            w = w + (F3(x, y, z) + data);
            w = (w << (int)s) | ((w & 0xffffffffU) >> (int)(32 - s));  
            w = w + x;
        }

        internal void MD5STEP4(ref UInt32 w, UInt32 x, UInt32 y, UInt32 z, //0912
                                UInt32 data, UInt32 s)
        {
            // Same step with F4, used by the fourth round.
            w = w + (F4(x, y, z) + data);
            w = (w << (int)s) | ((w & 0xffffffffU) >> (int)(32 - s));  
            w = w + x;
        }

        //0911
        private void MdTransform(UInt32[] buf, //0913
                                 UInt32[] data)
        {
            // Four rounds of 16 steps run on one block, one round function per round; the steps
            // update a, d, c, b in turn, and each round reads the 16 data words in its own fixed
            // order.
            UInt32 a = buf[0], b = buf[1], c = buf[2], d = buf[3];

            MD5STEP1(ref a, b, c, d, data[0] + (0xd76aa478), 7);
            MD5STEP1(ref d, a, b, c, data[1] + (0xe8c7b756), 12);
            MD5STEP1(ref c, d, a, b, data[2] + 0x242070db, 17);
            MD5STEP1(ref b, c, d, a, data[3] + (0xc1bdceee), 22);
            MD5STEP1(ref a, b, c, d, data[4] + (0xf57c0faf), 7);
            MD5STEP1(ref d, a, b, c, data[5] + (0x4787c62a), 12);
            MD5STEP1(ref c, d, a, b, data[6] + (0xa8304613), 17);
            MD5STEP1(ref b, c, d, a, data[7] + (0xfd469501), 22);
            MD5STEP1(ref a, b, c, d, data[8] + 0x698098d8, 7);
            MD5STEP1(ref d, a, b, c, data[9] + (0x8b44f7af), 12);
            MD5STEP1(ref c, d, a, b, data[10] + (0xffff5bb1), 17);
            MD5STEP1(ref b, c, d, a, data[11] + (0x895cd7be), 22);
            MD5STEP1(ref a, b, c, d, data[12] + 0x6b901122, 7);
            MD5STEP1(ref d, a, b, c, data[13] + (0xfd987193), 12);
            MD5STEP1(ref c, d, a, b, data[14] + (0xa679438e), 17);
            MD5STEP1(ref b, c, d, a, data[15] + (0x49b40821), 22);

            MD5STEP2(ref a, b, c, d, data[1] + (0xf61e2562), 5);
            MD5STEP2(ref d, a, b, c, data[6] + (0xc040b340), 9);
            MD5STEP2(ref c, d, a, b, data[11] + 0x265e5a51, 14);
            MD5STEP2(ref b, c, d, a, data[0] + (0xe9b6c7aa), 20);
            MD5STEP2(ref a, b, c, d, data[5] + (0xd62f105d), 5);
            MD5STEP2(ref d, a, b, c, data[10] + 0x02441453, 9);
            MD5STEP2(ref c, d, a, b, data[15] + (0xd8a1e681), 14);
            MD5STEP2(ref b, c, d, a, data[4] + (0xe7d3fbc8), 20);
            MD5STEP2(ref a, b, c, d, data[9] + (0x21e1cde6), 5);
            MD5STEP2(ref d, a, b, c, data[14] + (0xc33707d6), 9);
            MD5STEP2(ref c, d, a, b, data[3] + (0xf4d50d87), 14);
            MD5STEP2(ref b, c, d, a, data[8] + (0x455a14ed), 20);
            MD5STEP2(ref a, b, c, d, data[13] + (0xa9e3e905), 5);
            MD5STEP2(ref d, a, b, c, data[2] + (0xfcefa3f8), 9);
            MD5STEP2(ref c, d, a, b, data[7] + 0x676f02d9, 14);
            MD5STEP2(ref b, c, d, a, data[12] + (0x8d2a4c8a), 20);

            MD5STEP3(ref a, b, c, d, data[5] + (0xfffa3942), 4);
            MD5STEP3(ref d, a, b, c, data[8] + (0x8771f681), 11);
            MD5STEP3(ref c, d, a, b, data[11] + 0x6d9d6122, 16);
            MD5STEP3(ref b, c, d, a, data[14] + (0xfde5380c), 23);
            MD5STEP3(ref a, b, c, d, data[1] + (0xa4beea44), 4);
            MD5STEP3(ref d, a, b, c, data[4] + 0x4bdecfa9, 11);
            MD5STEP3(ref c, d, a, b, data[7] + (0xf6bb4b60), 16);
            MD5STEP3(ref b, c, d, a, data[10] + (0xbebfbc70), 23);
            MD5STEP3(ref a, b, c, d, data[13] + 0x289b7ec6, 4);
            MD5STEP3(ref d, a, b, c, data[0] + (0xeaa127fa), 11);
            MD5STEP3(ref c, d, a, b, data[3] + (0xd4ef3085), 16);
            MD5STEP3(ref b, c, d, a, data[6] + 0x04881d05, 23);
            MD5STEP3(ref a, b, c, d, data[9] + (0xd9d4d039), 4);
            MD5STEP3(ref d, a, b, c, data[12] + (0xe6db99e5), 11);
            MD5STEP3(ref c, d, a, b, data[15] + 0x1fa27cf8, 16);
            MD5STEP3(ref b, c, d, a, data[2] + (0xc4ac5665), 23);

            MD5STEP4(ref a, b, c, d, data[0] + (0xf4292244), 6 );  
            MD5STEP4(ref d, a, b, c, data[7] + 0x432aff97, 10);  
            MD5STEP4(ref c, d, a, b, data[14] + (0xab9423a7), 15);
            MD5STEP4(ref b, c, d, a, data[5] + (0xfc93a039), 21);
            MD5STEP4(ref a, b, c, d, data[12] + 0x655b59c3, 6);  
            MD5STEP4(ref d, a, b, c, data[3] + (0x8f0ccc92), 10);
            MD5STEP4(ref c, d, a, b, data[10] + (0xffeff47d), 15);
            MD5STEP4(ref b, c, d, a, data[1] + (0x85845dd1), 21);
            MD5STEP4(ref a, b, c, d, data[8] + 0x6fa87e4f, 6);   
            MD5STEP4(ref d, a, b, c, data[15] + (0xfe2ce6e0), 10);
            MD5STEP4(ref c, d, a, b, data[6] + (0xa3014314), 15);
            MD5STEP4(ref b, c, d, a, data[13] + 0x4e0811a1, 21); 
            MD5STEP4(ref a, b, c, d, data[4] + (0xf7537e82), 6);  
            MD5STEP4(ref d, a, b, c, data[11] + (0xbd3af235), 10);
            MD5STEP4(ref c, d, a, b, data[2] + 0x2ad7d2bb, 15);  
            MD5STEP4(ref b, c, d, a, data[9] + (0xeb86d391), 21);

            // Adding to the previous buf chains this block to every earlier one.
            buf[0] += a;
            buf[1] += b;
            buf[2] += c;
            buf[3] += d;
        }


        /// <summary>
        /// Running state for one MD5 hash, passed from MdBegin through MdPass to MdEnd.
        /// </summary>
        internal class ClsMd5
        {

            /// <summary>
            /// Byte offset inside the current 64-byte block, 0 to 63.
            /// </summary>
            internal int         pos;               //pos0911
            /// <summary>
            /// Chaining words that end up as the digest.
            /// </summary>
            internal UInt32[]    buf = new UInt32[4];
            /// <summary>
            /// Total bits passed in, low word then high word.
            /// </summary>
            internal UInt32[]    count = new uint[2];
            /// <summary>
            /// Current block as 16 words, bytes packed low first.
            /// </summary>
            internal UInt32[]    data = new uint[16];
        }

        //11.01
        private bool EncError(int msg,      //0913
                              string desc)
        {
            // Stores the error, shows it in a message box and always returns false, so a caller
            // can return the result directly.
            ErrorCode = msg;
            MsgDesc = desc;

            MessageBox.Show(MsgDesc);
            return false;
        }


        #endregion MethodsAndProcedures
    }
}
