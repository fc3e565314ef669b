// The action layers of an actor's animator that the e104 games play by index.
namespace com.veltanix.mainutil
{
	public enum JOINTING_LAYER
	{
		NORMAL_LAYER,
		RUN_LAYER,
		STATE_LAYER,
		CLEAR_LAYER
	}
}
