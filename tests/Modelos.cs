/*
 * Declares the models the framework tests use: Cliente's DataTable, DataMapping, DisplayText,
 * combo and validation attributes hold the values the translator, mapping, reflection and
 * validation assertions expect; StringRequiredAttribute plugs StringRequiredValidator into the
 * Enterprise Library attribute model; No is a fixed IHierarchyData item.
 */
using System;
using System.Web.UI;
using Dual.Framework.Common.Attributes;
using Dual.Framework.Common.Enumerators;
using Dual.Framework.Common.Model;
using Dual.Framework.Common.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Tests
{
    /// <summary>
    /// Resource type whose Recursos.resx holds the display text of Cliente.Email.
    /// </summary>
    internal class Recursos
    {
    }

    /// <summary>
    /// How a caller attaches the framework's StringRequiredValidator to a property.
    /// </summary>
    public class StringRequiredAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            // The validator receives the attribute's Tag; Apelido's use shows whitespace-only text
            // fails it.
            return new StringRequiredValidator(Tag);
        }
    }

    /// <summary>
    /// CLI is the table alias in translated WHERE text.
    /// </summary>
    [DataTable(Name = "CLI")]
    [DisplayText("Cadastro de clientes")]
    public class Cliente : ModelBase
    {
        private int _codigo;
        private string _nome;
        private string _email;
        private AtivoEnum _ativo;

        [DataMapping(Name = "cod_cliente", Storage = "_codigo", IsPrimaryKey = true)]
        [DisplayText("Código")]
        [CodeModeloToCombo]
        public int Codigo { get { return _codigo; } set { _codigo = value; } }

        /// <summary>
        /// DefaultValue replaces a database null on reading; LengthValidator(5) yields "Nome passa
        /// de 5".
        /// </summary>
        [DataMapping(Name = "nm_cliente", Storage = "_nome", DefaultValue = "(sem nome)")]
        [DisplayText("Nome")]
        [LengthValidator(5, MessageTemplate = "{0} passa de {1}")]
        [NameModeloToCombo]
        public string Nome { get { return _nome; } set { _nome = value; } }

        /// <summary>
        /// ntext keeps Email out of the filtering items; its label comes from the Recursos
        /// resource.
        /// </summary>
        [DataMapping(Name = "ds_email", Storage = "_email", DbType = "ntext")]
        [DisplayText(MessageTemplateResourceType = typeof(Recursos), MessageTemplateResourceName = "Email")]
        [EmailValidator(MessageTemplate = "{0} inválido")]
        public string Email { get { return _email; } set { _email = value; } }

        [DataMapping(Name = "st_ativo", Storage = "_ativo")]
        [DisplayText("Ativo")]
        public AtivoEnum Ativo { get { return _ativo; } set { _ativo = value; } }

        [DisplayText("Apelido")]
        [StringRequired(MessageTemplate = "{0} obrigatório")]
        public string Apelido { get; set; }

        /// <summary>
        /// Without DisplayText, Documento's lookups fall back to its name; Telefone, with no
        /// ErrorMessage, gets the default message.
        /// </summary>
        [RequiredValidator(ErrorMessage = "Documento obrigatório")]
        public string Documento { get; set; }

        [RequiredValidator]
        public string Telefone { get; set; }
    }

    public class No : IHierarchyData
    {
        public IHierarchicalEnumerable GetChildren() { return null; }
        public IHierarchyData GetParent() { return null; }
        public bool HasChildren { get { return false; } }
        /// <summary>
        /// Every member returns a constant; Item returns the node itself.
        /// </summary>
        public object Item { get { return this; } }
        public string Path { get { return "/"; } }
        public string Type { get { return "No"; } }
    }
}
