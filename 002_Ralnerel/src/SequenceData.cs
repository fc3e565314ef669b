/*
 * Holds a level's categories, each with its episode ids parsed from XML, and answers which
 * category holds a given episode. ParsingCategoryXML builds one SequenceCategoryData from each
 * node's "id" attribute and "episodes" child. The lookups scan categories in XML order and take
 * the first match.
 */
using System;
using System.Xml;

public struct SequenceData
{
    private SequenceCategoryData[] sequenceCategoryDataBundle;
    public string level_id { get; set; }

	public void ParsingCategoryXML( XmlNodeList categoryXml )
	{
		sequenceCategoryDataBundle = new SequenceCategoryData[categoryXml.Count];

		for ( int i = 0; i < categoryXml.Count; i++ )
		{
			SequenceCategoryData sequenceCategoryData;
			sequenceCategoryData = new SequenceCategoryData();
            // A category node without an "id" attribute makes GetNamedItem return null, and this
            // line then throws.
            sequenceCategoryData.id = ( (XmlNode)categoryXml[i] ).Attributes.GetNamedItem( "id" ).Value;
            // Parsing runs on the local copy before it is stored, because SequenceCategoryData is
            // a struct and the array holds copies.
            sequenceCategoryData.ParsingEpisodeXML( categoryXml[i].SelectSingleNode( "episodes" ) );
            sequenceCategoryDataBundle[i] = sequenceCategoryData;
		}
	}

	public SequenceCategoryData[] GetCategoryDataBundle()
	{
		SequenceCategoryData[] sequenceCategoryDataBundle = new SequenceCategoryData[ this.sequenceCategoryDataBundle.Length ];
		this.sequenceCategoryDataBundle.CopyTo( sequenceCategoryDataBundle, 0 );

		return sequenceCategoryDataBundle;
	}

	public SequenceCategoryData GetCategoryData( string categoryId )
	{
		for ( int i = 0; i < sequenceCategoryDataBundle.Length; i++ )
		{
			SequenceCategoryData sequenceCategoryData = sequenceCategoryDataBundle[i];
			if ( sequenceCategoryData.id == categoryId )
			{
				return sequenceCategoryData;
			}
		}

		return new SequenceCategoryData();
	}

	public SequenceCategoryData GetCategoryData( int idx )
	{
        if ( idx >= sequenceCategoryDataBundle.Length )
            return new SequenceCategoryData();

		return sequenceCategoryDataBundle[idx];
	}

	/// <summary>
	/// A miss in a category yields a default value with a null episode_id, so the equality holds
	/// only for a real match.
	/// </summary>
	public bool ContainsEpisode( string epId )
	{
		for ( int idx = 0; idx < sequenceCategoryDataBundle.Length;idx++ )
		{
			if ( sequenceCategoryDataBundle[idx].GetEpisodeData( epId ).episode_id == epId )
				return true;
		}

		return false;
	}

	/// <summary>
	/// An episode listed under categories "a" and "b" returns "a", the first in XML order; no match
	/// returns null.
	/// </summary>
	public string GetCategoryIdAtEpisodeId( string epId )
	{
		for ( int idx = 0; idx < sequenceCategoryDataBundle.Length;idx++ )
		{
			if ( sequenceCategoryDataBundle[idx].GetEpisodeData( epId ).episode_id == epId )
			{
				return sequenceCategoryDataBundle[idx].id;
			}
		}

		return null;
	}

	/// <summary>
	/// Returns a copy of the matching category's episodes, or null when no id matches.
	/// </summary>
	public SequenceEpisodeData[] GetEpisodeIdAtCategoryId( string categoryId )
	{
		for ( int idx = 0; idx < sequenceCategoryDataBundle.Length; idx++ )
		{
			if ( sequenceCategoryDataBundle[idx].id.Equals( categoryId ) )
			{
				return sequenceCategoryDataBundle[idx].GetSequenceEpisodeDataBundle();
			}
		}

		return null;
	}
}
