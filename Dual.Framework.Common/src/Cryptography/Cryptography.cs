/*
 * Keeps a plain string and its ciphertext in step: setting StrNormal or Key re-encrypts, and
 * setting StrEncrypty decrypts with the current Key. Each character is turned into its
 * Windows-1252 byte and XORed with the high byte of a running 16-bit key. The key is then advanced
 * from the plain byte using C1 and C2. TipoRetorno is read only by Encrypt, where it can drop
 * characters from the finished ciphertext.
 */
using System;
using System.Text;

using Dual.Framework.Common.Enumerators;

namespace Dual.Framework.Common.Cryptography
{
    public class Cryptography
    {
        #region Variaveis Locais
        private RetornoChr tipoRetorno;
        /// <summary>
        /// C1 and C2 are the multiplier and addend that advance the running key after each
        /// character.
        /// </summary>
        private const UInt16 C1 = 52845;
        private const UInt16 C2 = 22719;

        private UInt16 _Key = 61858;
        private string _StrNormal = string.Empty;
        private string _StrEncrypty = string.Empty;
        #endregion // Variaveis Locais

        #region Construtores
        public Cryptography()
        { }
        public Cryptography(UInt16 iKey)
        {
            Key = iKey;
        }

        public Cryptography(UInt16 iKey, RetornoChr tipoRetorno)
        {
            Key = iKey;
            TipoRetorno = tipoRetorno;
        }

        public Cryptography(RetornoChr tipoRetorno)
        {
            TipoRetorno = tipoRetorno;
        }
        #endregion // Construtores

        #region Encapsuladores

        public RetornoChr TipoRetorno
        {
            get { return tipoRetorno; }
            set { tipoRetorno = value; }
        }

        public UInt16 Key
        {
            get { return _Key; }
            set
            {
                _Key = value;
                // Re-encrypts the stored plain text with the new key, so the plain text stays
                // fixed and the ciphertext changes. In the constructors StrNormal is still empty,
                // so the result is empty.
                _StrEncrypty = Encrypt(_StrNormal, _Key);
            }
        }

        public String StrNormal
        {
            get { return _StrNormal; }
            set
            {
                _StrNormal = value;
                _StrEncrypty = Encrypt(_StrNormal, _Key);
            }
        }

        public String StrEncrypty
        {
            get { return _StrEncrypty; }
            set
            {
                _StrEncrypty = value;
                // Decrypt does not look at TipoRetorno, so the ciphertext is decoded exactly as
                // given.
                _StrNormal = Decrypt(_StrEncrypty, _Key);
            }
        }
        #endregion // Encapsuladores

        #region Metodos Estaticos

        /// <summary>
        /// Maps one byte back to its Windows-1252 character; values outside 0 to 255 throw.
        /// </summary>
        private static string Chr(int p_intByte)
        {
            if (p_intByte < 0 || p_intByte > 255)
            {
                throw new ArgumentOutOfRangeException("p_intByte", "Valor deve estar entre 1 and 255.");
            }

            Byte[] _bytes = new byte[] { (Byte)p_intByte };
            return System.Text.Encoding.GetEncoding(1252).GetString(_bytes, 0, 1);

        }

        /// <summary>
        /// Accepts exactly one character and returns its single Windows-1252 byte.
        /// </summary>
        private static int Asc(String p_strChar)
        {
            if (p_strChar.Length == 0 || p_strChar.Length > 1)
            { throw new ArgumentOutOfRangeException("p_strChar", "Valor deve ser um simples caracter."); }

            char[] _arrChar = new char[] { Convert.ToChar(p_strChar) };
            byte[] _bytes = System.Text.Encoding.GetEncoding(1252).GetBytes(_arrChar);
            return _bytes[0];
        }

        #endregion // Metodos Estaticos		

        #region Metodos de Instancia
        private String Encrypt(String sStr, ushort iKey)
        {
            string _result = "";
            int _intLength, i;
            _intLength = sStr.Length;
            //encrypt each character
            for (i = 0; i < _intLength; i++)
            {
                // Example with the default key 61858: the high byte is 241, so 'A' (65) becomes 65
                // XOR 241 = 176.
                _result += Chr(Asc(sStr[i].ToString()) ^ (iKey >> 8));
                // Continuing the example, (65 + 61858) * 52845 + 22719 = 3272343654. That
                // overflows int, but in an unchecked context the low 16 bits survive, so the cast
                // gives 102. The next character is then XORed with 102 >> 8 = 0.
                iKey = (UInt16)((Asc(sStr[i].ToString()) + iKey) * C1 + C2);
            }

            // After encryption, trSemNull drops every character whose byte is 0, and trMaiorChr31
            // drops every character whose byte is 31 or below. Any other setting keeps the full
            // ciphertext.
            if (TipoRetorno == RetornoChr.trSemNull)
            {
                string _strText = _result;
                _result = "";

                for (i = 0; i < _strText.Length; i++)
                    if (Asc(_strText[i].ToString()) != 0) _result += _strText[i];
            }

            if (TipoRetorno == RetornoChr.trMaiorChr31)
            {
                string _strText = _result;
                _result = "";

                for (i = 0; i < _strText.Length; i++)
                    if (Asc(_strText[i].ToString()) > 31) _result += _strText[i];
            }


            return _result;
        }

        /// <summary>
        /// Uses the same XOR as Encrypt, but advances the key from the decrypted byte (_result[i]).
        /// That is the same plain byte Encrypt used, which keeps both key sequences in step.
        /// </summary>
        private String Decrypt(String sStr, ushort iKey)
        {
            string _result = "";
            int _intLength, i;
            _intLength = sStr.Length;
            //decrypt each character
            for (i = 0; i < _intLength; i++)
            {
                //perform the reverse translation
                _result += Chr(Asc(sStr[i].ToString()) ^ (iKey >> 8));
                //calculate the new key for the next character
                iKey = (UInt16)((Asc(_result[i].ToString()) + iKey) * C1 + C2);
            }

            return _result;
        }

        #endregion // Metodos de Instancia
    }


}
