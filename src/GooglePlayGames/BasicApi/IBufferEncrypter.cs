namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Defines an interface for methods that will encrypt or decrypt a data buffer. This is used
    /// to support real-time messages interoperability among different versions of the games.
    /// An encrypting method takes plain text and returns cipher text; a decrypting
    /// method takes cipher text and returns plain text.
    /// </summary>
    /// <param name="encrypt">If true, encrypt, else decrypt.</param>
    /// <param name="data">Data to be encrypted or decrypted.</param>
    public delegate byte[] BufferEncrypter(
    bool encrypt,
    byte[] data);
}
