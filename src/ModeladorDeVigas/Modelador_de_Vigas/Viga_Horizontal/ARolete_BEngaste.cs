namespace Modelador_de_Vigas.Viga_Horizontal
{
    /// <summary>
    /// Roller fixed in x at A, fixed at B.
    /// </summary>
    class ARolete_BEngaste : VigaHiperestatica
    {
        protected override bool A_Engaste => false;
        protected override bool B_Engaste => true;
        protected override bool A_FixoEmX => true;
        protected override bool B_FixoEmX => true;
    }
}
