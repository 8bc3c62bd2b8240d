namespace Projeto_Escola {
    
    
    public partial class Page_Boletim {
    }
}
