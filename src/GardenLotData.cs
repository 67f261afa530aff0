/// <summary>
/// Ties a region to its statue garden, building the GardenLot and GardenLotFooter for it.
/// </summary>
public class GardenLotData : LotData {

	public RegionData region;

	public GardenLotData(RegionData region) {
		this.region = region;
	}

	public override Lot CreateLot(int index) {
		return new GardenLot(this, index);
	}

	public override Footer CreateFooter() {
		return new GardenLotFooter(this);
	}


}
