/*
 * Holds one step's episode ids parsed from XML and looks them up by id or by index; its shape and
 * behavior match SequenceCategoryData. ParsingEpisodeXML must run first, because every getter
 * reads the array it builds.
 */
using System;
using System.Xml;

public struct SequenceStepData
{
	private SequenceEpisodeData[] sequenceEpisodeDataBundle;

	public string id { get; set; }
	
	public void ParsingEpisodeXML( XmlNode episodeRootXml )
	{
		XmlNodeList list = episodeRootXml.SelectNodes( "episode" );

		// Each call replaces the array, so parsing again drops earlier episodes.
		sequenceEpisodeDataBundle = new SequenceEpisodeData[ list.Count ];

		for ( int i = 0; i < list.Count; i++ )
		{
			SequenceEpisodeData sequenceEpisodeData;
			sequenceEpisodeData = new SequenceEpisodeData();

			sequenceEpisodeData.episode_id = list[i].InnerText;

			sequenceEpisodeDataBundle[i] = sequenceEpisodeData;
		}
	}

	public SequenceEpisodeData[] GetSequenceEpisodeDataBundle()
	{
		SequenceEpisodeData[] sequenceEpisodeData = new SequenceEpisodeData[ sequenceEpisodeDataBundle.Length ];
		// The copy keeps callers from changing this step's stored episodes.
		sequenceEpisodeDataBundle.CopyTo( sequenceEpisodeData, 0 );
		return sequenceEpisodeData;
	}

	public SequenceEpisodeData GetEpisodeData( string epId )
	{
	
		for ( int i = 0; i < sequenceEpisodeDataBundle.Length; i++ )
		{
			SequenceEpisodeData sequenceEpisodeData = sequenceEpisodeDataBundle[i];
			if ( sequenceEpisodeData.episode_id == epId )
			{
				return sequenceEpisodeData;
			}
		}

		return new SequenceEpisodeData();
	}

	public SequenceEpisodeData GetEpisodeData( int idx )
	{
		// An index at or past the end returns a default value with a null episode_id.
		if ( idx >= sequenceEpisodeDataBundle.Length )
			return new SequenceEpisodeData();

		return sequenceEpisodeDataBundle[idx];
	}
}
