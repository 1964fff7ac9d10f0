namespace SelroTro.Ogolne.Models
{
    /// <summary>
    /// A warehouse to choose: number and name.
    /// </summary>
    public class WarehouseSimpleDTO
    {
        public int WarehouseNumber { get; set; }

        public string WarehouseName { get; set; }
    }
}
