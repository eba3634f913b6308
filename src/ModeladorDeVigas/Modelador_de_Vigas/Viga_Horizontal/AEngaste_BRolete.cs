namespace Modelador_de_Vigas.Viga_Horizontal
{
    /// <summary>
    /// Fixed at A, roller fixed in x at B.
    /// </summary>
    class AEngaste_BRolete : VigaHiperestatica
    {
        protected override bool A_Engaste => true;
        protected override bool B_Engaste => false;
        protected override bool A_FixoEmX => true;
        protected override bool B_FixoEmX => true;
    }
}
