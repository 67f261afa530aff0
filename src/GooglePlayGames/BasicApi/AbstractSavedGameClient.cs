using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.Cwrapper;

namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Encrypt or decrypt specified data.  If encrypt is true, data is expected
    /// to be the plaintext to encrypt, otherwise the data will be the encrypted
    /// payload to decrypt.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
