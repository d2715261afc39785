namespace Dual.Framework.Common.Model
{
    /// <summary>
    /// Item de combobox: código e descrição obtidos das propriedades marcadas com
    /// CodeModeloToComboAttribute e NameModeloToComboAttribute.
    /// </summary>
    public class MSourceCombo
    {
        public int Identificador { get; set; }

        public string Nome { get; set; }
    }
}
