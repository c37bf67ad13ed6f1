/*
 * Drives a card reader through native calls in mwrf32.dll. It keeps a card id, an encrypted amount
 * and a password in blocks 8, 9 and 10 of a card, and issues and blanks cards by changing their
 * sector keys. Init parses the port and key once. Each public operation then opens the device,
 * loads the key, finds a card and authenticates sector 2 through PrepareRwCard, does its reads and
 * writes, and closes the device again in its finally block. The device handle lives in _hDev only
 * for the span of one call and is reset to -1 afterwards. Success gives a short beep; failure
 * gives a longer beep and rethrows.
 */
using System;
using System.Runtime.InteropServices;

namespace iShop4POS.Device
{
    public class RW_X86_MW_RF35LT_M1 : IReadWriter
    {
        /// <summary>
        /// Key mode shared by rf_load_key, rf_authentication and rf_check_write in every operation.
        /// </summary>
        private readonly byte _LoadMode;
        /// <summary>
        /// Six-byte reader key that Init builds from the configured password. It stays null until
        /// Init accepts a port, and in that case PrepareRwCard throws before the key is used.
        /// </summary>
        private byte[] _DevRwPass;
        /// <summary>
        /// Native device handle. It is non-negative only between rf_init in PrepareRwCard and the
        /// finally block of the calling operation, which is how catch and finally know whether to
        /// beep and close.
        /// </summary>
        private short _hDev = -1;
        /// <summary>
        /// Zero-based port index 0 to 3 after Init, or -1 when no usable port was given, which
        /// makes PrepareRwCard refuse to open the device.
        /// </summary>
        private short _PortNum = -1;
        /// <summary>
        /// Baud rate handed to rf_init; it stays 9600 until Init accepts a port.
        /// </summary>
        private int _BaudRate = 9600;
        /// <summary>
        /// Six 0xFF bytes. MakCard authenticates with them, and the rf_changeb3 calls in MakCard
        /// and BlankOut swap them with _DevRwPass.
        /// </summary>
        private readonly byte[] _KeyPassNull = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        /// <summary>
        /// Each import returns a short status that callers treat as success only when 0, except
        /// rf_init, which returns a handle that is negative on failure.
        /// </summary>
        [DllImport("mwrf32.dll")]
        private static extern short rf_init(short port, int baud);
        [DllImport("mwrf32.dll")]
        private static extern short rf_exit(short icdev);
        [DllImport("mwrf32.dll")]
        private static extern short rf_load_key(short icdev, byte mode, byte sec, byte[] nKey);
        [DllImport("mwrf32.dll")]
        private static extern short rf_card(short icdev, byte mode, ref uint Snr);
        [DllImport("mwrf32.dll")]
        private static extern short rf_authentication(short icdev, byte mode, byte sec);
        [DllImport("mwrf32.dll")]
        private static extern short rf_read(short icdev, byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data);
        [DllImport("mwrf32.dll")]
        private static extern short rf_write(short icdev, byte adr, byte[] data);
        [DllImport("mwrf32.dll")]
        private static extern short rf_check_write(short icdev, uint Snr, byte mode, byte adr, byte[] data);
        [DllImport("mwrf32.dll")]
        private static extern short rf_changeb3(short icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);
        [DllImport("mwrf32.dll")]
        private static extern short rf_halt(short icdev);
        [DllImport("mwrf32.dll")]
        private static extern short rf_beep(short icdev, UInt16 p_time);
        [DllImport("mwrf32.dll")]
        private static extern short rf_reset(short icdev, UInt16 p_time);

        /// <summary>
        /// Only ports whose text after the first three characters parses to 1 through 4 are
        /// accepted; for example, COM3 gives 3, stored as 2. NONE, empty, unparsable or
        /// out-of-range input sets _PortNum to -1 and returns quietly. Text shorter than three
        /// characters makes Substring throw, and the catch turns that into an ApplicationException.
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                if (string.IsNullOrEmpty(port) ||
                   port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                if (!short.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                // Turns the 1-based number into the 0-based index that rf_init is given.
                _PortNum--;
                _BaudRate = baudrate;
                // Starts from all 0xFF so a short password is padded: ab becomes 0x61 0x62
                // followed by four 0xFF bytes. Characters past the sixth are ignored.
                _DevRwPass = new byte[6] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] chs = devRwPass.ToCharArray();
                    for (int i = 0; i < chs.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)chs[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // Marks the reader unusable before wrapping the error, so later operations stop in
                // PrepareRwCard.
                _PortNum = -1;
                throw new ApplicationException(Language.GetString("#0450") + "\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Uses the configured key _DevRwPass.
        /// </summary>
        private UInt32 PrepareRwCard() { return PrepareRwCard(null); }
        /// <summary>
        /// Opens the device and leaves it authenticated for sector 2, returning the card serial
        /// number that rf_check_write needs later. When keyPass is not null, it replaces _DevRwPass
        /// for this session only. On failure it throws with _hDev possibly already open, and the
        /// caller's finally closes it.
        /// </summary>
        private UInt32 PrepareRwCard(byte[] keyPass)
        {
            short status = -1;
            UInt32 Snr = 0;
            if (_PortNum < 0)
            {
                throw new ApplicationException(Language.GetString("#0451"));
            }
            // The handle is stored in the field, not a local, because the calling operation keeps
            // using it and must close it.
            _hDev = rf_init(_PortNum, _BaudRate);
            if (_hDev < 0)
            {
                throw new ApplicationException(Language.GetString("#0452"));
            }
            if (keyPass != null)
            {
                status = rf_load_key(_hDev, _LoadMode, 2, keyPass);
            }
            else
            {
                status = rf_load_key(_hDev, _LoadMode, 2, _DevRwPass);
            }
            if (status != 0)
            {
                throw new ApplicationException(Language.GetString("#0453"));
            }
            bool cardOk = false;
            // Polls for a card up to 100 times with no delay between attempts. If no card answers,
            // the last status goes into the message.
            for (int i = 0; i < 100; i++)
            {
                status = rf_card(_hDev, 0, ref Snr);
                if (status == 0)
                {
                    cardOk = true;
                    break;
                }
            }
            if (!cardOk)
            {
                throw new ApplicationException(string.Format(Language.GetString("#0454"), status));
            }
            // Authenticates the same sector the key was loaded for; callers touch blocks 8, 9 and
            // 10 only after this succeeds.
            status = rf_authentication(_hDev, _LoadMode, 2);
            if (status != 0)
            {
                throw new ApplicationException(Language.GetString("#0455"));
            }
            return Snr;
        }

        /// <summary>
        /// Authenticates with the six 0xFF key, then calls rf_changeb3 for sector 2 with _DevRwPass
        /// as key A and the 0xFF key as key B.
        /// </summary>
        public void MakCard(string cardId)
        {
            try
            {
                short status = -1;
                PrepareRwCard(_KeyPassNull);
                status = rf_changeb3(_hDev, 0x02, _DevRwPass, 0, 0, 0, 1, 0, _KeyPassNull);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0464"));
                }
                // A short beep marks success; the catch uses a longer one for failure.
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                // Beeps only if rf_init opened the device; a failure before or in rf_init leaves
                // _hDev at -1.
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                // Resets and closes an opened device and clears the handle whether the operation
                // succeeded or threw, so the next call starts with a fresh rf_init.
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Reads the id from block 8, decodes it with the system default code page and keeps the
        /// text before the first NUL.
        /// </summary>
        public string GetCardId()
        {
            try
            {
                short status = -1;
                PrepareRwCard();
                byte[] retData = new byte[16];
                status = rf_read(_hDev, 8, retData);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));
                }
                rf_beep(_hDev, 10);
                string strCardId = System.Text.Encoding.Default.GetString(retData);
                // Trace: bytes 41 42 00 43 then zeros decode to AB, NUL, C and so on; IndexOf
                // finds 2 and the result is AB. For an all-zero block the index is 0, nothing is
                // cut, and TrimEnd leaves an empty string.
                int index = strCardId.IndexOf('\x0');
                if (index > 0) { strCardId = strCardId.Substring(0, index); }
                return strCardId.TrimEnd('\x0');
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Writes the trimmed id to block 8 as at most 16 bytes, zero-padded when shorter and cut
        /// at 16 bytes when longer. It then has rf_check_write compare the block with the same
        /// buffer. A null cardId throws after the device is opened, so the failure beep and close
        /// still happen.
        /// </summary>
        public void SetCardId(string cardId)
        {
            try
            {
                short status = -1;
                UInt32 Snr = PrepareRwCard();
                byte[] buffer = new byte[16];
                byte[] retData = System.Text.Encoding.Default.GetBytes(cardId.Trim());
                if (retData.Length > 16)
                {
                    Array.Copy(retData, buffer, 16);
                }
                else
                {
                    Array.Copy(retData, buffer, retData.Length);
                }
                status = rf_write(_hDev, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0457"));
                }
                // Passes the serial from PrepareRwCard, which ties the check to the card just
                // written.
                status = rf_check_write(_hDev, Snr, _LoadMode, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0458"));
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Reads block 10 and strips only trailing NULs. Unlike GetCardId, it does not cut at the
        /// first NUL, so a NUL inside the 16 bytes stays in the string.
        /// </summary>
        public string GetCardPass()
        {
            try
            {
                short status = -1;
                PrepareRwCard();
                byte[] retData = new byte[16];
                status = rf_read(_hDev, 10, retData);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0459"));
                }
                rf_beep(_hDev, 10);
                string strPassWord = System.Text.Encoding.Default.GetString(retData);
                return strPassWord.TrimEnd('\x0');
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Refuses to write unless block 8 holds cardId; the block has trailing NULs stripped,
        /// cardId is trimmed, and case is ignored. It then stores the trimmed password in block 10
        /// the way SetCardId stores the id, and verifies it with rf_check_write.
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            try
            {
                short status = -1;
                byte[] buffer = new byte[16];
                UInt32 Snr = PrepareRwCard();
                string retId = null;
                status = rf_read(_hDev, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));
                }
                retId = System.Text.Encoding.Default.GetString(buffer);
                retId = retId.TrimEnd('\x0');
                if (!retId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException(Language.GetString("#0460"));
                }
                // A fresh zero buffer keeps the id bytes out of the password block when the
                // password is shorter.
                buffer = new byte[16];
                byte[] retData = System.Text.Encoding.Default.GetBytes(password.Trim());
                if (retData.Length > 16)
                {
                    Array.Copy(retData, buffer, 16);
                }
                else
                {
                    Array.Copy(retData, buffer, retData.Length);
                }
                status = rf_write(_hDev, 10, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0461"));
                }
                status = rf_check_write(_hDev, Snr, _LoadMode, 10, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0458"));
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Reads block 9, decrypts the text with Gfunc.Decrypt and reads it as an integer count of
        /// ten-thousandths, so 125000 gives 12.5. If the decrypted text is not an integer, TryParse
        /// leaves 0 and the amount returned is 0 rather than an error.
        /// </summary>
        public decimal GetCardAmt()
        {
            try
            {
                short status = -1;
                PrepareRwCard();
                byte[] retData = new byte[16];
                status = rf_read(_hDev, 9, retData);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0462"));
                }
                rf_beep(_hDev, 10);
                string strAmount = System.Text.Encoding.Default.GetString(retData);
                int index = strAmount.IndexOf('\x0');
                if (index > 0) { strAmount = strAmount.Substring(0, index); }
                strAmount = strAmount.TrimEnd('\x0');
                strAmount = Gfunc.Decrypt(strAmount);
                int iAmount = 0;
                int.TryParse(strAmount, out iAmount);
                // Dividing by 10000M undoes the scale SetCardAmt applies and keeps four decimal
                // places.
                decimal ret = (decimal)iAmount / 10000M;
                return ret;
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Checks that block 8 holds cardId, then scales the amount to an integer and encrypts its
        /// decimal text with Gfunc.Encrypt. It writes at most 16 bytes of that text to block 9 and
        /// verifies the write with rf_check_write.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                short status = -1;
                string strAmount = null;
                byte[] buffer = new byte[16];
                UInt32 Snr = PrepareRwCard();
                status = rf_read(_hDev, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));
                }
                // Here strAmount holds the id read from block 8, cut at the first NUL as in
                // GetCardId, before it is reused for the amount text.
                strAmount = System.Text.Encoding.Default.GetString(buffer);
                int index = strAmount.IndexOf('\x0');
                if (index > 0) { strAmount = strAmount.Substring(0, index); }
                strAmount = strAmount.TrimEnd('\x0');
                if (!strAmount.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException(Language.GetString("#0460"));
                }
                // Scales to four decimal places and truncates toward zero: 12.34567 becomes
                // 123456.7, then 123456. An amount above 214748.3647 overflows int, so the decimal
                // cast throws OverflowException.
                int iAmount = (int)(amount * 10000);
                strAmount = Gfunc.Encrypt(iAmount.ToString());
                buffer = new byte[16];
                byte[] retData = System.Text.Encoding.Default.GetBytes(strAmount);
                if (retData.Length > 16)
                {
                    Array.Copy(retData, buffer, 16);
                }
                else
                {
                    Array.Copy(retData, buffer, retData.Length);
                }
                status = rf_write(_hDev, 9, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0463"));
                }
                status = rf_check_write(_hDev, Snr, _LoadMode, 9, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0458"));
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Checks that block 8 holds cardId, then calls rf_changeb3 with the 0xFF key as key A and
        /// _DevRwPass as key B, the reverse of MakCard. It then overwrites blocks 8, 9 and 10 with
        /// 16 zero bytes each. A failure on a later block leaves the earlier blocks already
        /// cleared.
        /// </summary>
        public void BlankOut(string cardId)
        {
            try
            {
                short status = -1;
                byte[] buffer = new byte[16];
                string retId = null;
                PrepareRwCard();
                status = rf_read(_hDev, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));
                }
                retId = System.Text.Encoding.Default.GetString(buffer);
                retId = retId.TrimEnd('\x0');
                if (!retId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException(Language.GetString("#0460"));
                }
                status = rf_changeb3(_hDev, 0x02, _KeyPassNull, 0, 0, 0, 1, 0, _DevRwPass);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0465"));
                }
                // One zero buffer is reused for all three blocks.
                buffer = new byte[16];
                status = rf_write(_hDev, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0457"));
                }
                status = rf_write(_hDev, 9, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0463"));
                }
                status = rf_write(_hDev, 10, buffer);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0461"));
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }
    }
}
