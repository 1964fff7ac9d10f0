namespace SelroTro.Ogolne.Dto.Magazyn
{
    /// <summary>
    /// Kind of a partial stocktake document: PlusR or MinR.
    /// </summary>
    public enum GenerateDocumentType
    {
        Plus,
        Minus
    }
}
