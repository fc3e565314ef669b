/// <summary>
/// Value that holds one episode id read from sequence XML.
/// </summary>
public struct SequenceEpisodeData
{
	public string episode_id { get; set; }
}
