/*
 * Checks that Registration refuses keys. The Key setter trims and upper-cases what it is given,
 * and a five-group key, a four-group key and an empty key all leave Okay false.
 * Registration.Instance is shared, so each test sets the key it needs itself.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SelsaVo.Tests
{
    /// <summary>
    /// The licence check refuses; no test here builds a key that passes it.
    /// </summary>
    public class RegistrationTests
    {
        private readonly Registration registration = Registration.Instance;

        [Fact]
        public void MalformedOrWronglySignedKeysAreRefused()
        {
            registration.Key = " abcde-00000-fghij-klmno-12345 ";
            Assert.Equal("ABCDE-00000-FGHIJ-KLMNO-12345", registration.Key);
            Assert.False(registration.Okay);

            registration.Key = "ABCDE-00000-FGHIJ-KLMNO";
            Assert.False(registration.Okay);

            registration.Key = "";
            Assert.False(registration.Okay);
        }

        [Fact]
        public void CheckExistingKeyRefusesAMissingOrWrongStoredKey()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "registration.txt");

            // With no registration.txt in the folder, CheckExistingKey clears Key to empty, logs
            // the refusal as the newest message and creates no file.
            registration.CheckExistingKey(folder);
            Assert.False(registration.Okay);
            Assert.Equal("", registration.Key);
            Assert.Equal("Valid registration key not found :(", Log.Instance.Read().Last().Description);
            Assert.False(File.Exists(file));

            // A stored key is read back without its newline and upper-cased, and it is still
            // refused.
            File.WriteAllText(file, "abcde-00000-fghij-klmno-12345\n");
            registration.CheckExistingKey(folder);
            Assert.False(registration.Okay);
            Assert.Equal("ABCDE-00000-FGHIJ-KLMNO-12345", registration.Key);
            Assert.Equal("Valid registration key not found :(", Log.Instance.Read().Last().Description);
            Directory.Delete(folder, true);
        }
    }
}
