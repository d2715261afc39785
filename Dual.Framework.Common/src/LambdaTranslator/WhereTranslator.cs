/*
 * Turns a lambda predicate's body into SQL WHERE text by overriding visitor callbacks that all
 * append to one shared StringBuilder. Members read from the lambda parameter become
 * table.[column], with names taken from DataTableAttribute on the model's runtime type and
 * DataMappingAttribute on its properties. Captured variables and literals are evaluated and
 * rendered through FormatHelper.FormatDbValue, which gets a running counter. Binary nodes are
 * parenthesised, null comparisons become IS or IS NOT, and a few string methods map to INSTR, LIKE
 * or =. Call Translate on a fresh instance and then read WhereClause, because neither the builder
 * nor the counter is ever reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Reflection;

using Dual.Framework.Common.Model;
using Dual.Framework.Common.Attributes;

namespace Dual.Framework.Common.LambdaTranslator
{
	internal class WhereTranslator : ExpressionVisitor
	{
		//Use a StringBuilder to make string concatenation more efficient
		private readonly StringBuilder _sb;
		/// <summary>
		/// Only this model's runtime type is used, as the source of table and column names.
		/// </summary>
		private readonly ModelBase _model;
		/// <summary>
		/// Numbers each rendered value for FormatDbValue: the first gets 0, the second 1, and so
		/// on.
		/// </summary>
		private int Contador;

		public WhereTranslator(ModelBase model)
		{
			_sb = new StringBuilder();
			_model = model;
		}

		/// <summary>
		/// Read the DataMapping Attribute from Entities to create a relation between Entity and Real Data Base
		/// </summary>
		private Hashtable GetFields(Type entityType)
		{
			// Maps each property name to its column name; a property is included only when the
			// attribute's type is exactly DataMappingAttribute, so subclasses of it are ignored.
			Hashtable properties = new Hashtable();

			PropertyInfo[] propriedades = entityType.GetProperties();
			foreach (PropertyInfo prop in propriedades)
			{
				object[] myAttributes = prop.GetCustomAttributes(false);

				foreach (object myAttribute in myAttributes)
				{
					if (myAttribute.GetType() == typeof(DataMappingAttribute))
					{
						DataMappingAttribute mappingAttribute = (DataMappingAttribute)myAttribute;
						properties.Add(prop.Name, mappingAttribute.Name);
					}
				}
			}

			return properties;
		}

		/// <summary>
		/// Read the DataMapping Attribute to create a relation between Entity and Real Data Base
		/// </summary>
		private string GetTable(Type entityType)
		{
			// Stays empty when the type has no DataTableAttribute, so column references then start
			// with a bare dot; if several attributes match, the last one wins.
			string nomeTabela = string.Empty;

			object[] myAttributes = entityType.GetCustomAttributes(false);
			foreach (object myAttribute in myAttributes)
			{
				if (myAttribute.GetType() == typeof(DataTableAttribute))
				{
					DataTableAttribute tableAttribute = (DataTableAttribute)myAttribute;
					nomeTabela = tableAttribute.Name;
				}
			}

			return nomeTabela;
		}

		internal string WhereClause
		{
			get { return _sb.ToString(); }
		}

		internal void Translate(LambdaExpression lambda)
		{
			// A null lambda leaves WhereClause empty.
			if (lambda != null)
				base.VisitLambda(lambda);
		}

		protected override Expression VisitUnary(UnaryExpression u)
		{
			// Other unary kinds, such as Negate, append nothing and do not visit their operand.
			switch (u.NodeType)
			{
				case ExpressionType.Not:
					_sb.Append(" NOT ");
					Visit(u.Operand);
					break;

				// A cast (an enum or nullable compared with a value) adds no SQL of its own.
				case ExpressionType.Convert:
					Visit(u.Operand);
					break;
			}

			return u;
		}

		protected override Expression VisitBinary(BinaryExpression b)
		{
			// Every binary node is wrapped, so x => x.A == 1 && x.B > 2 yields ((T.[A] = v0) AND
			// (T.[B] > v1)), where v0 and v1 are FormatDbValue outputs.
			_sb.Append("(");

			Visit(b.Left);

			switch (b.NodeType)
			{
				case ExpressionType.And:
				case ExpressionType.AndAlso:
					_sb.Append(" AND ");
					break;
				case ExpressionType.Or:
				case ExpressionType.OrElse:
					_sb.Append(" OR ");
					break;
				case ExpressionType.Equal:
					// The null operand is still rendered afterwards through VisitConstant or the
					// captured-value path.
					if (IsComparingWithNull(b)) _sb.Append(" IS ");
					else _sb.Append(" = ");
					break;
				case ExpressionType.NotEqual:
					if (IsComparingWithNull(b)) _sb.Append(" IS NOT ");
					else _sb.Append(" <> ");
					break;
				case ExpressionType.GreaterThan:
					_sb.Append(" > ");
					break;
				case ExpressionType.GreaterThanOrEqual:
					_sb.Append(" >= ");
					break;
				case ExpressionType.LessThan:
					_sb.Append(" < ");
					break;
				case ExpressionType.LessThanOrEqual:
					_sb.Append(" <= ");
					break;

				default:
					// Arithmetic, coalesce and other operators are rejected.
					throw new NotSupportedException(String.Format("The Where predicate does not support '{0}' binary operator", b.NodeType));
			}

			Visit(b.Right);

			_sb.Append(")");

			return b;
		}

		protected override Expression VisitMemberAccess(MemberExpression m)
		{
			// A member read from a captured variable is a value: its current value is formatted.
			if (IsCapturedValue(m))
			{
				// The chain is compiled and invoked at translation time, and the result goes
				// through VisitConstant, so it also advances Contador.
				VisitConstant(Expression.Constant(Expression.Lambda(m).Compile().DynamicInvoke()));
				return m;
			}
			else if (m.Expression == null || (m.Expression.NodeType != ExpressionType.Parameter && m.Expression.NodeType != ExpressionType.MemberAccess))
				throw new NotSupportedException(String.Format("The member '{0}' is not supported", m.Member.Name));

			// Attributes are read again by reflection for each column reference; for x.A.B only
			// the last name, B, is looked up.
			Hashtable DataFields = GetFields(_model.GetType());
			string tableName = GetTable(_model.GetType());

			// A member with no mapped column appends nothing.
			if (DataFields.ContainsKey(m.Member.Name))
				_sb.Append(tableName + "." + FormatHelper.WrapInBrackets(DataFields[m.Member.Name].ToString()));

			return m;
		}

		protected override Expression VisitConstant(ConstantExpression c)
		{
			// Values from captured variables also arrive here, as the constant built in
			// VisitMemberAccess.
			IQueryable q = c.Value as IQueryable;

			if (q != null)
			{
				throw new NotSupportedException("Sub queries are not supported");
			}
			else
			{
				_sb.Append(FormatHelper.FormatDbValue(c.Value, Contador));
				Contador += 1;
			}

			return c;
		}

		private static bool IsNullConstant(Expression e)
		{
			ConstantExpression ce = e as ConstantExpression;
			if (null != ce)
				return ce.Value == null;

			// A captured variable is compiled and invoked here to test its value for null.
			return IsCapturedValue(e) && Expression.Lambda(e).Compile().DynamicInvoke() == null;
		}

		/// <summary>
		/// True for a chain of members that starts at a constant (a captured variable or a field of
		/// it), not at the lambda's parameter.
		/// </summary>
		private static bool IsCapturedValue(Expression e)
		{
			// Walks a chain down to its root: a closure field such as value.Name ends at a
			// constant, so this returns true; p.Name ends at the parameter, so it returns false.
			while (e != null && e.NodeType == ExpressionType.MemberAccess)
				e = ((MemberExpression)e).Expression;

			return e != null && e.NodeType == ExpressionType.Constant;
		}

		protected override Expression VisitMethodCall(MethodCallExpression m)
		{
			Expression obj = null;
			IEnumerable<Expression> args = null;

			switch (m.Method.Name)
			{
				case "IndexOf":
					// s.IndexOf(v) becomes INSTR(column, v).
					_sb.Append(" INSTR(");
					obj = Visit(m.Object);
					_sb.Append(",");
					args = VisitExpressionList(m.Arguments);
					_sb.Append(")");
					break;

				// The LIKE pattern is concatenated in SQL around the formatted value: T.[NAME]
				// LIKE '%' + v + '%'.
				case "Contains":
					obj = Visit(m.Object);
					_sb.Append(" LIKE '%' + ");
					args = VisitExpressionList(m.Arguments);
					_sb.Append(" + '%' ");
					break;

				case "StartsWith":
					// A wildcard is added only after the value, so this matches a prefix.
					obj = Visit(m.Object);
					_sb.Append(" LIKE ");
					args = VisitExpressionList(m.Arguments);
					_sb.Append(" + '%' ");
					break;

				case "EndsWith":
					// A wildcard is added only before the value, so this matches a suffix.
					obj = Visit(m.Object);
					_sb.Append(" LIKE '%' + ");
					args = VisitExpressionList(m.Arguments);
					break;

				case "Equals":
					obj = Visit(m.Object);
					_sb.Append(" = ");
					args = VisitExpressionList(m.Arguments);
					break;

				default:
					throw new NotSupportedException(String.Format("The method '{0}' is not supported", m.Method.Name));
			}

			// The SQL has already been appended; the rebuilt node matters only to code that uses
			// the returned tree.
			if (obj != m.Object || args != m.Arguments)
			{
				return Expression.Call(obj, m.Method, args);
			}

			return m;
		}

		/// <summary>
		/// A literal null constant counts, and so does a captured variable that holds null.
		/// </summary>
		internal virtual bool IsComparingWithNull(BinaryExpression b)
		{
			// Other node types never count, even when one side is null.
			if (b.NodeType == ExpressionType.Equal || b.NodeType == ExpressionType.NotEqual)
			{
				if ((IsNullConstant(b.Left)) || (IsNullConstant(b.Right)))
					return true;
			}
			return false;
		}
	}
}
