using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.Depictions;
using Xunit;
using Xunit.Abstractions;
namespace Dorvevan.Tests.Combat
{
    public class DebugTmp
    {
        private readonly ITestOutputHelper o;
        public DebugTmp(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Dbg()
        {
            var f = PlayerTurnTests.FighterUIPrefab().GetComponent<FighterPicture>();
            o.WriteLine("orig " + (f.Get("imagePanel") == null));
            var c = Object.Instantiate(f);
            o.WriteLine("copy " + (c.Get("imagePanel") == null) + " " + c.transform.childCount + " " + (c.Get("avatar") == null)+ " " + (c.Get("koHighlighter") == null));
        }
    }
}
