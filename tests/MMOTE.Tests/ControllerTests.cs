/*
 * Plugs one mouse with vendor id 0x0738 and product id 0x1714, installs the controller's seed,
 * then checks that the shared Seeds singleton reports that mouse as its plugged-in device.
 */
using MMOTE;
using Saitek.DeviceSeeds;
using Saitek.Devices;
using Xunit;

namespace MMOTE.Tests
{
    public class ControllerTests
    {
        [Fact]
        public void InstallSeed_MakesThePluggedMouseTheSeedsDevice()
        {
            DeviceList.Plug("mouse-1", 0x0738, 0x1714);

            new Controller().InstallSeed();

            Assert.True(Seeds.Instance.CurSeedPluggedIn);
            Assert.Equal("mouse-1", Seeds.Instance.PluggedInSeed.LinkName);
        }
    }
}
