using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    #region CustomAttribute
    /// <summary>
    /// Custom attribute.
    /// </summary>
    class CustomAttribute : System.Attribute
    {
        #region public members

        /// <summary>
        /// Specifies whether given column is a primary key.
        /// </summary>
        readonly public bool IsPrimaryKey;

        #region added for foreign key
        /// <summary>
        /// required type of object, corresponding to type of database column.
        /// </summary>
        readonly public Type ObjectType;

        /// <summary>
        /// Specifies type of constraint on the corresponding database column.
        /// </summary>
        readonly public ConstraintType constraintType;

        /// <summary>
        /// Specifies parent table, corresponding to the foreign key, if constaint type is ForeignKey.
        /// </summary>
        readonly public TableType parentTable;

        /// <summary>
        /// Specifies name of the foreign key column in the parent table, if constaint type is ForeignKey.
        /// </summary>
        readonly public string ForeignKeyColName;

        #endregion added for foreign key
        #endregion public members
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAttribute"/> class.
        /// </summary>
        /// <param name="IsPrimaryKey">If set to <c>true</c> is primary column.</param>
        /// <param name="ObjectType">Type of the column value.</param>
        public CustomAttribute(bool IsPrimaryKey, Type ObjectType)
        {
            // Marks only whether the column is a primary key. The constraint stays None,
            // ForeignKeyColName stays null and parentTable keeps the default value of TableType.
            this.constraintType = Table_Column.ConstraintType.None;
            this.IsPrimaryKey = IsPrimaryKey;
            this.ObjectType = ObjectType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAttribute"/> class.
        /// </summary>
        /// <param name="constraintType">Constraint type.</param>
        /// <param name="ObjectType">Type of the column value.</param>
        public CustomAttribute(ConstraintType constraintType, Type ObjectType)
        {
            this.constraintType = Table_Column.ConstraintType.None;
            {
                // IsPrimaryKey is left false in this overload, so any key role of the column has
                // to be read from constraintType.
                this.constraintType = constraintType;
                this.ObjectType = ObjectType;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAttribute"/> class.
        /// </summary>
        /// <param name="constraintType">Constraint type.</param>
        /// <param name="parentTable">Parent table of the foreign key.</param>
        /// <param name="foreignKeyColName">Name of the foreign key column.</param>
        /// <param name="ObjectType">Type of the column value.</param>
        public CustomAttribute(ConstraintType constraintType, TableType parentTable, string foreignKeyColName, Type ObjectType)
        {
            this.constraintType = Table_Column.ConstraintType.None;
            {
                // The parent table and column name are stored whatever constraintType is passed,
                // so readers should check constraintType before relying on them.
                this.constraintType = constraintType;
                this.parentTable = parentTable;
                this.ForeignKeyColName = foreignKeyColName;
                this.ObjectType = ObjectType;
            }
        }

        /// <summary>
        /// Type only: not a primary key, no constraint, and no parent table or foreign key column
        /// name.
        /// </summary>
        public CustomAttribute(Type ObjectType)
        {
            constraintType = Table_Column.ConstraintType.None;
            this.ObjectType = ObjectType;
        }
    }

    #endregion CustomAttribute

    #region PropertyAttribute
    /// <summary>
    /// Property attribute.
    /// </summary>
    class PropertyAttribute : System.Attribute
    {
        /// <summary>
        /// Name of database column corresponding to property.
        /// </summary>
        readonly public String PropertyColumnName;

        /// <summary>
        /// No inspection
        /// </summary>
        readonly public bool TypeIsBlob;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyAttribute"/> class.
        /// </summary>
        /// <param name="PropertyColumnName">Property column name.</param>
        public PropertyAttribute(String PropertyColumnName)
        {
            // A column declared this way is read and written as its plain column type, not as
            // binary.
            this.PropertyColumnName = PropertyColumnName;
            TypeIsBlob = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyAttribute"/> class.
        /// </summary>
        /// <param name="PropertyColumnName">Property column name.</param>
        /// <param name="TypeIsBLOB">If set to <c>true</c> the column is stored as BLOB.</param>
        public PropertyAttribute(String PropertyColumnName, bool TypeIsBLOB)
        {
            // Pass true for a property whose value is an object held in binary, as
            // MetaDataProperties in DocumentFileValue does.
            this.PropertyColumnName = PropertyColumnName;
            this.TypeIsBlob = TypeIsBLOB;
        }
    }
    #endregion PropertyAttribute

    
    /// <summary>
    /// Holds the same constraint data as CustomAttribute, but without the value type or the primary
    /// key flag. Its fields are internal and can change after construction.
    /// </summary>
    class Constraint
    {
        /// <summary>
        /// Specifies type of constraint on the corresponding database column.
        /// </summary>
        internal ConstraintType constraintType;

        /// <summary>
        /// Specifies parent table, corresponding to the foreign key, if constaint type is ForeignKey.
        /// </summary>
        internal TableType parentTable;

        /// <summary>
        /// Specifies name of the foreign key column in the parent table, if constaint type is ForeignKey.
        /// </summary>
        internal string foreignKeyColName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="constraintType">Constraint type.</param>
        internal Constraint(ConstraintType constraintType)
        {
            // parentTable and foreignKeyColName keep their defaults (TableType default, null), so
            // use this overload only for constraints that name no parent.
            this.constraintType = constraintType;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="constraintType">Constraint type.</param>
        /// <param name="parentTable">Parent table of the foreign key.</param>
        /// <param name="foreignKeyColName">Name of the foreign key column.</param>
        internal Constraint(ConstraintType constraintType, TableType parentTable, string foreignKeyColName)
        {
            // All three values are stored as given. Nothing checks that constraintType is a
            // foreign key before parentTable and foreignKeyColName are kept.
            this.constraintType = constraintType;
            this.parentTable = parentTable;
            this.foreignKeyColName = foreignKeyColName;
        }

    }
}
