/*
 * Declares the operations that produce a plus document and a minus document.
 */
namespace SelroTro.RemanentRynek.Abstract
{
    public interface IGenerateDocuments
    {
        void GeneratePlusDocument();

        void GenerateMinusDocument();
    }
}
