using System;
using System.IO;
using TELRAVIK.Bib.Common;
using Xunit;
using Assert = Xunit.Assert;

namespace TELRAVIK.Bib.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void EngineLoadsTwice()
        {
            Assert.True(Engine.LoadEngine());
            Engine.UnloadEngine();
            var f = typeof(Engine).GetField("bibMutex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            ((IDisposable)f.GetValue(null)).Dispose();
            Assert.True(Engine.LoadEngine());
            Engine.UnloadEngine();
        }
    }
}
