/*
 * A Casino War controller that runs the base setup at Start and collects deck regions into a
 * 16-slot array. Each slot is indexed by the region's position as the region reports in from its
 * own Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class CWGameLogic : CasinoWarLogic {
    // Use this for initialization

    void Start () {
        Init();
    }

    public void Init()
    {
        base.Init();
       
        dictDeckPositions = new Dictionary<int, CWDeckRegion>();
       

       
    }

   
    public override void OnDeckRegionCreated(CWDeckRegion deck)
    {
        if (DeckRegions == null )
        {
            DeckRegions = new CWDeckRegion[16];
        }

        // A deckPos outside 0–15 throws here, and a repeated position replaces the region stored
        // earlier.
        DeckRegions[deck.DeckInfo.deckPos] = deck;
        Debug.Log("DeckRegions init of position " + deck.DeckInfo.deckPos);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
