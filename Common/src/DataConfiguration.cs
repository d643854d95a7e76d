/*
 * Holds one configuration entry as plain get/set properties with no validation or logic. Section,
 * Block and Index are integers; Expression and Initial are strings; Condition and Dependencies
 * hold formula objects. Without assignment the numbers are 0, the flags false and the references
 * null.
 */
using System.Collections.Generic;

namespace Common
{
    public class DataConfiguration
    {
        private int section;
        private int block;
        private int index;

        private string expression;
        private ComparisonFormula.Formula condition;
        private bool postUpdate;
        private bool keepOldValue;

        private string initial;
        /// <summary>
        /// No initializer, so Dependencies is null until a dictionary is assigned, and callers must
        /// not assume an empty one.
        /// </summary>
        private Dictionary<string, BooleanFormula.Formula> dependencies;

        public int Section
        {
            get { return section; }
            set { section = value; }
        }
        public int Block
        {
            get { return block; }
            set { block = value; }
        }
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        public ComparisonFormula.Formula Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public bool PostUpdate
        {
            get { return postUpdate; }
            set { postUpdate = value; }
        }

        public bool KeepOldValue
        {
            get { return keepOldValue; }
            set { keepOldValue = value; }
        }

        public string Initial
        {
            get { return initial; }
            set { initial = value; }
        }

        public Dictionary<string, BooleanFormula.Formula> Dependencies
        {
            get { return dependencies; }
            set { dependencies = value; }
        }
    }
}
