/*
 * Tests the licence and trial functions of actions against files in the working folder. With
 * nothing stored, the program is in trial and not activated. A stored licence pair can be read
 * back but does not activate it. A trial file shrinks with each roll until it stops being valid.
 */
using System;
using System.IO;
using lslibc;
using Xunit;

namespace tests
{
    /// <summary>
    /// The licence and trial jobs of actions, each test in a fresh temporary working folder.
    /// No valid licence is made: no second number here is a multiple of 211.
    /// </summary>
    public class actionstests : IDisposable
    {
        /// <summary>
        /// This is captured when the instance is built, before the constructor body switches
        /// folders, so Dispose can return here.
        /// </summary>
        private readonly string home = Directory.GetCurrentDirectory();

        public actionstests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The working folder is process-wide, so relative paths used during the test resolve
            // inside this empty folder.
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            string dir = Directory.GetCurrentDirectory();
            // Switches back first, so the temporary folder is no longer current when it and its
            // contents are deleted.
            Directory.SetCurrentDirectory(home);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void noLicence()
        {
            Assert.False(actions.licExist());
            Assert.True(actions.isTrial());
            Assert.False(actions.isActivated());
        }

        [Fact]
        public void storedLicenceThatFailsTheRule()
        {
            actions.storLic(1234, 5000);
            Assert.True(actions.licExist());
            Assert.Equal(1234, actions.readLic1());
            Assert.Equal(5000, actions.readLic2());
            Assert.False(actions.isActivated());
            Assert.True(actions.isTrial());
            Assert.False(actions.isLicValid(1234, 5000));
        }

        [Fact]
        public void trialStore()
        {
            Assert.False(actions.ptrExist());
            Directory.CreateDirectory("C:");
            File.WriteAllText("C:/ptrnstore.ptr", "12345678");
            Assert.True(actions.ptrExist());
            Assert.True(actions.isTrialValid());
            // Eight characters become four after one roll and two after the next. Four still
            // passes validPtr; two fails both it and isTrialValid.
            actions.rollPtr();
            Assert.Equal(4, File.ReadAllText("C:/ptrnstore.ptr").Length);
            Assert.True(actions.validPtr());
            actions.rollPtr();
            Assert.Equal(2, File.ReadAllText("C:/ptrnstore.ptr").Length);
            Assert.False(actions.validPtr());
            Assert.False(actions.isTrialValid());
        }

        [Fact]
        public void timeStampInNewFolder()
        {
            Assert.True(actions.timeStamp());
        }
    }
}
