/*
 * Delegate that encrypts or decrypts a byte buffer, as the flag chooses.
 */
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
