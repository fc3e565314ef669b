// The sound a MicComponent listens for.
namespace com.veltanix.mainutil
{
	public enum MIC_MEDIA
	{
		ACTIVE_AIR_BUBBLE = 1
	}
}
