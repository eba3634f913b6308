namespace Modelador_de_Vigas.Viga_Horizontal
{
    /// <summary>
    /// Fixed at A, roller free in x at B.
    /// </summary>
    class AEngaste_BRolMovel : VigaHiperestatica
    {
        protected override bool A_Engaste => true;
        protected override bool B_Engaste => false;
        protected override bool A_FixoEmX => true;
        protected override bool B_FixoEmX => false;
    }
}
