namespace SelroTro.Ogolne.Dto.Magazyn
{
    /// <summary>
    /// Rodzaj dokumentu remanentu częściowego: PlusR lub MinR.
    /// </summary>
    public enum GenerateDocumentType
    {
        Plus,
        Minus
    }
}
