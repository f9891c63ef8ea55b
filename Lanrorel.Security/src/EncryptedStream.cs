/*
 * Passes bytes through a Rijndael cipher in one direction. The CryptoStream is built lazily around
 * the wrapped stream, and the stream offers no seeking, length or position.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Lanrorel.Security
{
    /// <summary>
    /// Reads or writes another stream through the cipher EncDec uses for files (same key as the
    /// service's config file); the first Read or Write fixes the direction. Close ends the cipher
    /// and closes the inner stream.
    /// </summary>
    public class EncryptedStream : Stream
    {
        private readonly Stream _stream;
        private CryptoStream _crypto;

        public EncryptedStream(Stream stream)
        {
            _stream = stream;
        }

        private CryptoStream Crypto(CryptoStreamMode mode)
        {
            if (_crypto == null)
            {
                // Key and IV come from one PasswordDeriveBytes instance: the first 32 bytes become
                // the key and the next 16 the IV. The two calls must stay in this order to match
                // data written earlier.
                var pdb = new PasswordDeriveBytes("CONFIG_ENCRYPTION_PASSWORD", new byte[13]);
                var alg = Rijndael.Create();
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);
                // Once created, the same CryptoStream serves both Read and Write. Using the other
                // direction later reaches a stream that does not support it and throws
                // NotSupportedException.
                _crypto = new CryptoStream(_stream, mode == CryptoStreamMode.Read ? alg.CreateDecryptor() : alg.CreateEncryptor(), mode);
            }
            return _crypto;
        }

        public override int Read(byte[] buffer, int offset, int count) { return Crypto(CryptoStreamMode.Read).Read(buffer, offset, count); }
        public override void Write(byte[] buffer, int offset, int count) { Crypto(CryptoStreamMode.Write).Write(buffer, offset, count); }
        /// <summary>
        /// Does nothing: the final padded block is written only when the stream is disposed, so
        /// written data is incomplete until then.
        /// </summary>
        public override void Flush() { }
        protected override void Dispose(bool disposing)
        {
            // If nothing was read or written, no CryptoStream exists and the inner stream is
            // disposed directly.
            if (disposing) (_crypto ?? _stream).Dispose();
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return _stream.CanRead; } }
        public override bool CanWrite { get { return _stream.CanWrite; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
