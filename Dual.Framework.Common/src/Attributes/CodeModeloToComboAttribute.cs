namespace Dual.Framework.Common.Attributes {
    using System;

    /// <summary>
    /// Troca o Nome de propriedades para criar automaticamente um Object de combobox baseado no objeto atual
    /// Exe.: PermissaoModulo ->> Modulo.MostrarCodDescr
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class CodeModeloToComboAttribute : Attribute {
        /// <summary>
        /// Marker only; carries no data.
        /// </summary>
        public CodeModeloToComboAttribute() : base() { }
    }
}
