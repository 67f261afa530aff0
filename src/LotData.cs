/// <summary>
/// Base lot description; subclasses build the lot and its footer.
/// </summary>
public class LotData {

    public Lot lot;
    public Footer footer;
    
	public LotData() {}
	
    public virtual Lot CreateLot(int index) {
        return null;
    }
    
    public virtual Footer CreateFooter() {
        return null;
    }

}
