/*
 * Marks both supports as fixed and as holding x, so VigaHiperestatica splits axial force and
 * torsion between them by the lever rule.
 */
namespace Modelador_de_Vigas.Viga_Horizontal
{
    /// <summary>
    /// Both ends fixed.
    /// </summary>
    class BiEngastado : VigaHiperestatica
    {
        protected override bool A_Engaste => true;
        protected override bool B_Engaste => true;
        protected override bool A_FixoEmX => true;
        protected override bool B_FixoEmX => true;
    }
}
