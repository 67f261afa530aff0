/// <summary>
/// Base for a zoo lot view. It keeps its data, index and config-sized grid. SetZooMode calls the
/// overridable UpdateMode only when the mode actually changes.
/// </summary>
public class Lot : FContainer {
    
	public LotData lotData;
    public int index;
	public int cols;
	public int rows;
    
    protected ZooMode _zooMode;

	public Lot(LotData lotData, int index) {
		this.lotData = lotData;
		this.index = index;
		cols = Config.LOT_COLS;
		rows = Config.LOT_ROWS;
	}
	
    public virtual void Destroy() {}
    
    public virtual string GetVisitorSaying() {
        return "PLACEHOLDER";
    }
    
    public virtual void UpdateMode(float duration) {}
    
    public virtual void SetZooMode(ZooMode zooMode, float duration) {
        if (_zooMode == zooMode) {
            return;
        }
        _zooMode = zooMode;
        UpdateMode(duration);
    }
    
    public ZooMode zooMode {
        get {
            return _zooMode;
        }
    }
    
}
