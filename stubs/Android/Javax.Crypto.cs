// Stand-in of the Javax.Crypto, Javax.Crypto.Spec, Java.Security and Java.Security.Spec binding namespaces
// (Mono.Android): AES ciphers ("AES/CBC/PKCS5Padding", "AES/ECB/PKCS5Padding", "AES/.../NoPadding") done
// by System.Security.Cryptography, with Java's padding errors. Not the real binding.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Java.Security
{
    public interface IKey { string Algorithm { get; } string Format { get; } byte[] GetEncoded(); }

    public partial class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException() { }
        public GeneralSecurityException(string message) : base(message) { }
    }
    public partial class NoSuchAlgorithmException : GeneralSecurityException { public NoSuchAlgorithmException(string message) : base(message) { } }
    public partial class InvalidKeyException : GeneralSecurityException { public InvalidKeyException(string message) : base(message) { } }
    public partial class InvalidAlgorithmParameterException : GeneralSecurityException { public InvalidAlgorithmParameterException(string message) : base(message) { } }
}

namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec { }
    public interface IKeySpec { }
}

namespace Javax.Crypto
{
    using Java.Security;
    using Java.Security.Spec;

    public interface ISecretKey : IKey { }

    public enum CipherMode { EncryptMode = 1, DecryptMode = 2, WrapMode = 3, UnwrapMode = 4 }

    public partial class BadPaddingException : GeneralSecurityException { public BadPaddingException(string message) : base(message) { } }
    public partial class IllegalBlockSizeException : GeneralSecurityException { public IllegalBlockSizeException(string message) : base(message) { } }
    public partial class NoSuchPaddingException : GeneralSecurityException { public NoSuchPaddingException(string message) : base(message) { } }

    /// <summary>javax.crypto.Cipher for AES in CBC or ECB mode, with PKCS5 (= PKCS7) padding or none.</summary>
    public partial class Cipher : Java.Lang.Object
    {
        const int BlockSize = 16;
        readonly bool cbc, padding;
        Aes aes;
        ICryptoTransform transform;
        bool encrypt;
        byte[] pending = new byte[0];   // input not yet turned into output

        Cipher(string transformation, bool cbc, bool padding)
        {
            Algorithm = transformation;
            this.cbc = cbc;
            this.padding = padding;
        }

        public string Algorithm { get; }
        public byte[] GetIV() => cbc ? (byte[])aes?.IV.Clone() : null;

        public static Cipher GetInstance(string transformation)
        {
            if (transformation == null) throw new Java.Lang.NullPointerException();
            string[] parts = transformation.Split('/');
            if (!parts[0].Trim().Equals("AES", StringComparison.OrdinalIgnoreCase))
                throw new NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
            if (parts.Length == 1) return new Cipher(transformation, false, true);   // "AES" means AES/ECB/PKCS5Padding
            if (parts.Length != 3) throw new NoSuchAlgorithmException("Invalid transformation format:" + transformation);
            string mode = parts[1].Trim().ToUpperInvariant(), pad = parts[2].Trim().ToUpperInvariant();
            if (mode != "CBC" && mode != "ECB") throw new NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
            if (pad != "PKCS5PADDING" && pad != "PKCS7PADDING" && pad != "NOPADDING") throw new NoSuchPaddingException("Unsupported padding " + parts[2]);
            return new Cipher(transformation, mode == "CBC", pad != "NOPADDING");
        }

        public void Init(CipherMode opmode, IKey key, IAlgorithmParameterSpec @params)
        {
            if (opmode != CipherMode.EncryptMode && opmode != CipherMode.DecryptMode) throw new Java.Lang.IllegalStateException("Unsupported mode " + opmode);
            byte[] k = key?.GetEncoded() ?? throw new InvalidKeyException("No key given");
            if (!"AES".Equals(key.Algorithm, StringComparison.OrdinalIgnoreCase)) throw new InvalidKeyException("Unsupported key algorithm: " + key.Algorithm);
            if (k.Length != 16 && k.Length != 24 && k.Length != 32) throw new InvalidKeyException("Unsupported key size: " + k.Length + " bytes");
            byte[] iv = null;
            if (cbc)
            {
                iv = (@params as Spec.IvParameterSpec)?.GetIV();
                // Java's cipher makes a random IV when encrypting in CBC without one, and GetIV
                // then returns it. Here both directions require it.
                if (iv == null) throw new InvalidAlgorithmParameterException("IV must be specified in CBC mode");
                if (iv.Length != BlockSize) throw new InvalidAlgorithmParameterException("expected IV length of 16 but was " + iv.Length);
            }
            else if (@params != null) throw new InvalidAlgorithmParameterException("ECB mode cannot use IV");
            aes?.Dispose();
            aes = Aes.Create();
            aes.Key = k;
            aes.Mode = cbc ? System.Security.Cryptography.CipherMode.CBC : System.Security.Cryptography.CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            if (iv != null) aes.IV = iv;
            encrypt = opmode == CipherMode.EncryptMode;
            Reset();
        }

        void Reset()
        {
            transform?.Dispose();
            transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
            pending = new byte[0];
        }

        ICryptoTransform Transform => transform ?? throw new Java.Lang.IllegalStateException("Cipher not initialized");

        /// <summary>
        /// A null input counts as empty here; Java's update and doFinal throw
        /// IllegalArgumentException for a null buffer.
        /// </summary>
        public byte[] Update(byte[] input) => Update(input, 0, input?.Length ?? 0);

        /// <summary>Turns whole blocks into output; when decrypting with padding the last whole block waits for DoFinal.</summary>
        public byte[] Update(byte[] input, int offset, int len)
        {
            ICryptoTransform t = Transform;
            byte[] all = new byte[pending.Length + len];
            Buffer.BlockCopy(pending, 0, all, 0, pending.Length);
            if (len > 0) Buffer.BlockCopy(input, offset, all, pending.Length, len);
            int whole = all.Length / BlockSize * BlockSize;
            if (!encrypt && padding && whole == all.Length && whole > 0) whole -= BlockSize;
            // When no whole block is ready this returns an empty array, where Java's update
            // returns null.
            byte[] output = new byte[whole];
            if (whole > 0) t.TransformBlock(all, 0, whole, output, 0);
            pending = new byte[all.Length - whole];
            Buffer.BlockCopy(all, whole, pending, 0, pending.Length);
            return output;
        }

        public byte[] DoFinal() => DoFinal(new byte[0]);
        public byte[] DoFinal(byte[] input) => DoFinal(input, 0, input?.Length ?? 0);

        public byte[] DoFinal(byte[] input, int offset, int len)
        {
            byte[] head = Update(input, offset, len);
            byte[] rest = pending;
            try
            {
                if (encrypt)
                {
                    if (padding)
                    {
                        int n = BlockSize - rest.Length % BlockSize;
                        byte[] padded = new byte[rest.Length + n];
                        Buffer.BlockCopy(rest, 0, padded, 0, rest.Length);
                        for (int i = rest.Length; i < padded.Length; i++) padded[i] = (byte)n;
                        rest = padded;
                    }
                    else if (rest.Length % BlockSize != 0)
                        throw new IllegalBlockSizeException("Input length not multiple of 16 bytes");
                    return Concat(head, Process(rest));
                }
                if (rest.Length % BlockSize != 0 || (padding && rest.Length == 0))
                    throw new IllegalBlockSizeException(padding ? "last block incomplete in decryption" : "Input length not multiple of 16 bytes");
                byte[] plain = Process(rest);
                if (padding)
                {
                    int n = plain[plain.Length - 1];
                    bool ok = n >= 1 && n <= BlockSize;
                    for (int i = 1; ok && i <= n; i++) ok = plain[plain.Length - i] == n;
                    if (!ok) throw new BadPaddingException("pad block corrupted");
                    Array.Resize(ref plain, plain.Length - n);
                }
                return Concat(head, plain);
            }
            finally { Reset(); }
        }

        byte[] Process(byte[] blocks)
        {
            byte[] output = new byte[blocks.Length];
            if (blocks.Length > 0) Transform.TransformBlock(blocks, 0, blocks.Length, output, 0);
            return output;
        }

        static byte[] Concat(byte[] a, byte[] b)
        {
            if (a.Length == 0) return b;
            byte[] r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { transform?.Dispose(); aes?.Dispose(); }
        }
    }

    /// <summary>Runs what is written through the cipher into the stream; Close finishes the cipher and closes the stream.</summary>
    public partial class CipherOutputStream : Java.IO.OutputStream
    {
        readonly Stream output;
        readonly Cipher cipher;
        bool closed;

        public CipherOutputStream(Stream os, Cipher c)
        {
            output = os ?? throw new Java.Lang.NullPointerException();
            cipher = c;
        }

        public override void Write(int b) => Write(new[] { (byte)b }, 0, 1);

        public override void Write(byte[] b, int off, int len)
        {
            if (closed) throw new Java.IO.IOException("Stream closed");
            byte[] o = cipher.Update(b, off, len);
            try { if (o.Length > 0) output.Write(o, 0, o.Length); }
            catch (System.IO.IOException e) { throw new Java.IO.IOException(e.Message, e); }
        }

        public override void Flush()
        {
            if (!closed) output.Flush();
        }

        /// <summary>As on Android, a cipher failure at the end (bad padding, wrong key) is thrown as an IOException.</summary>
        public override void Close()
        {
            if (closed) return;
            closed = true;
            GeneralSecurityException failure = null;
            try
            {
                byte[] o = cipher.DoFinal();
                if (o.Length > 0) output.Write(o, 0, o.Length);
            }
            catch (GeneralSecurityException e) { failure = e; }
            finally
            {
                try { output.Flush(); } catch (System.IO.IOException) { }
                output.Dispose();
            }
            if (failure != null) throw new Java.IO.IOException("javax.crypto." + failure.GetType().Name + ": " + failure.Message, failure);
        }
    }
}

namespace Javax.Crypto.Spec
{
    using Java.Security.Spec;

    public partial class SecretKeySpec : Java.Lang.Object, ISecretKey, IKeySpec
    {
        readonly byte[] key;

        public SecretKeySpec(byte[] key, string algorithm)
        {
            if (key == null || algorithm == null) throw new Java.Lang.IllegalArgumentException("Missing argument");
            if (key.Length == 0) throw new Java.Lang.IllegalArgumentException("Empty key");
            this.key = (byte[])key.Clone();
            Algorithm = algorithm;
        }

        public string Algorithm { get; }
        public string Format => "RAW";
        public byte[] GetEncoded() => (byte[])key.Clone();
    }

    public partial class IvParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        readonly byte[] iv;

        public IvParameterSpec(byte[] iv)
        {
            if (iv == null) throw new Java.Lang.NullPointerException("IV missing");
            this.iv = (byte[])iv.Clone();
        }

        public byte[] GetIV() => (byte[])iv.Clone();
    }
}
