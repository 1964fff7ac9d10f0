/*
 * Turns a location's status letter into a LocalisationStatus and that state into a Polish label:
 * call LocalisationStatus() on a row, then pass the result to the static Translate to get the text
 * shown.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// A warehouse location with the state of its stocktake (a status letter).
    /// </summary>
    public class InventoryLocalisationStatus
    {
        public string WarehouseName { get; set; }

        public string LocalisationName { get; set; }

        public int LocalisationId { get; set; }

        public string Status { get; set; }

        public LocalisationStatus LocalisationStatus()
        {
            // Case-sensitive match: "A" and "N" both give Scanning, "F" and "T" Finished, and
            // null, empty, lowercase or any other letter falls to NotCounted.
            switch (Status)
            {
                case "C":
                    // Written as Inventory.LocalisationStatus so that it names the enum and not
                    // this class's method of the same name.
                    return Inventory.LocalisationStatus.Pending;
                case "A":
                case "N":
                    return Inventory.LocalisationStatus.Scanning;
                case "F":
                case "T":
                    return Inventory.LocalisationStatus.Finished;
                case "O":
                    return Inventory.LocalisationStatus.Closed;
                default:
                    return Inventory.LocalisationStatus.NotCounted;
            }
        }

        public static string Translate(LocalisationStatus status)
        {
            switch (status)
            {
                case Inventory.LocalisationStatus.Pending:
                    return "Oczekuje na skanowanie";
                case Inventory.LocalisationStatus.Scanning:
                    return "W toku";
                case Inventory.LocalisationStatus.Finished:
                    return "Zakończona";
                case Inventory.LocalisationStatus.Closed:
                    return "Zamknięta";
                default:
                    return "Niepoliczona";
            }
        }
    }
}
