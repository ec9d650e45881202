// Stand-in for the host framework's text table (DRAVEVIO.Robotics.Tps.Resources), which can't be
// had: reads the captions from TpsStrings.resx, embedded in this assembly.
using System.Resources;

namespace DRAVEVIO.Robotics.Tps.Resources {
    public class TpsResourceManager : ResourceManager {
        public TpsResourceManager() : base("DRAVEVIO.Robotics.Tps.Resources.TpsStrings", typeof(TpsResourceManager).Assembly) {
        }
    }
}
