using System.IO;
using Host;
using Xunit;

namespace Game.Tests
{
    public class DialogSocialTests : GameTest
    {
        [Fact]
        public void ANoticeShowsItsTextThenClosesAfterThreeSeconds()
        {
            Player.Start();

            DialogSocial.instance.ShowDialog("Not enough Energy to play!");
            Player.Do("wait 1", TextWriter.Null);
            Assert.Contains("txtDialog: Not enough Energy to play!", Player.Screen());
            Assert.Contains("bgDialog", Player.Screen());

            Player.Do("wait 2.5", TextWriter.Null);
            Assert.DoesNotContain("bgDialog", Player.Screen());
        }
    }
}
