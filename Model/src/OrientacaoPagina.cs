namespace Model
{
    /// <summary>
    /// Orientação da página
    /// </summary>
    public enum OrientacaoPagina
    {
        /// <summary>
        /// Orientação da página para retrato 
        /// </summary>
        Retrato = 1,

        /// <summary>
        /// Orientação para página paisagem 
        /// </summary>
        Paisagem = 2
    }

    /// <summary>
    /// Paleta de cores que serão aplicdas a tabela
    /// </summary>
    public enum PaletaDeCoresTabela
    {
        /// <summary>
        /// Tabela sem formatação 
        /// </summary>
        Ardosia = 1,

        /// <summary>
        /// Tabela com destaque por linha 
        /// </summary>
        Floresta = 2,

        /// <summary>
        /// Tabela de aparência profissional 
        /// </summary>
        Corporativo = 3,

        /// <summary>
        /// Tabela com destaque para cabeçalho e rodapé 
        /// </summary>
        Negrito = 4,

        /// <summary>
        /// Também conhecido como "Mar", tabelas com linhas
        /// pintadas na coloração azul escura 
        /// </summary>
        Oceano = 5,

        /// <summary>
        /// Personalizado
        /// </summary>
        Generico = 6,

        /// <summary>
        /// Cabeçalho branco com texto preto
        /// </summary>
        SemCor = 7,

        Azul = 8,

        Cinza = 9,

        Verde = 10,

        Vermelho = 11,

        Violeta = 12

    }
}
