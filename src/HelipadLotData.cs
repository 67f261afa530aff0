/// <summary>
/// Data for the helipad lot; it creates the HelipadLot and its HelipadLotFooter.
/// </summary>
public class HelipadLotData : LotData {

    public HelipadLotData() {
    }
    
    public override Lot CreateLot(int index) {
        return new HelipadLot(this, index);
    }
    
    public override Footer CreateFooter() {
        return new HelipadLotFooter(this);
    }
    
}
