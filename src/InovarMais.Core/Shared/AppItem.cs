namespace InovarMais.Core.Shared
{
    /// <summary>The school's applications; stored as an int (column Aplicacao).</summary>
    public enum AppItem
    {
        EnsinoSecundario,
        EnsinoProfissional,
        IdentPrimeiroCicloProfissional
    }
}
