using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        static GameObject[] Ticks()
        {
            return new[] { new GameObject("Tick1"), new GameObject("Tick2"), new GameObject("Tick3") };
        }

        [Fact]
        public void ChoosingTheSecondSchemeSavesItAndANewChooserReadsItBack()
        {
            var ticks = Ticks();
            var chooser = new GameObject("CtrlChoose").AddComponent<CtrlChoose>();
            chooser.yess = ticks;
            Player.Step();

            chooser.Choose2();

            Assert.Equal(1, PlayerPrefs.GetInt("CtrlType"));
            Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(ticks, t => t.activeSelf));
            Restart();
            var newTicks = Ticks();
            var again = new GameObject("CtrlChoose").AddComponent<CtrlChoose>();
            again.yess = newTicks;
            Player.Step();
            Assert.Equal(1, again.nowChoose);
            Assert.True(newTicks[1].activeSelf);
            Assert.Empty(Errors);
        }
    }
}
