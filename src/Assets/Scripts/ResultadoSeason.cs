using UnityEngine;

/// <summary>
/// Plain result of a finished season: rank, gems credited on collection, and trophies.
/// </summary>
public class ResultadoSeason {

	public int rank, gems, trofeus;

	public ResultadoSeason (int rank, int gems, int trofeus) {
		this.rank = rank;
		this.gems = gems;
		this.trofeus = trofeus;
	}
}
