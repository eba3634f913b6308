namespace Modelador_de_Vigas.Viga_Horizontal
{
    /// <summary>
    /// Roller free in x at A, fixed at B.
    /// </summary>
    class ARolMovel_BEngaste : VigaHiperestatica
    {
        protected override bool A_Engaste => false;
        protected override bool B_Engaste => true;
        protected override bool A_FixoEmX => false;
        protected override bool B_FixoEmX => true;
    }
}
