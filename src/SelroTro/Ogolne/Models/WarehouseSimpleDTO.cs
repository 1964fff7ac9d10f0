namespace SelroTro.Ogolne.Models
{
    /// <summary>
    /// Magazyn do wyboru: numer i nazwa.
    /// </summary>
    public class WarehouseSimpleDTO
    {
        public int WarehouseNumber { get; set; }

        public string WarehouseName { get; set; }
    }
}
