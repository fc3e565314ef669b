/*
 * Holds one category's episode ids parsed from XML and looks them up by id or by position.
 * ParsingEpisodeXML must run before any getter, because the array stays null until then.
 */
using System;
using System.Xml;

public struct SequenceCategoryData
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
		// Returns a copy, so changes to the returned array leave this category unchanged.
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

		// A miss returns a default value whose episode_id is null; SequenceData compares this
		// against the requested id to detect the miss.
		return new SequenceEpisodeData();
	}

	public SequenceEpisodeData GetEpisodeData( int idx )
	{
		if ( idx >= sequenceEpisodeDataBundle.Length )
			return new SequenceEpisodeData();

		return sequenceEpisodeDataBundle[idx];
	}
}
