/*
 * Lets the user pick an operator from a list supplied by the caller, and returns the choice
 * through getSelectedOperator after OK. On load it preselects the only operator, or the one whose
 * Id equals lastOperatorId. Every selection change is passed to ucTSLOperator1.Set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TSLLibrary
{
    public partial class TSLOperators : Form
    {
        
        
        
        public TSLOperators(List<TSL.OPERATOR> operators,  int lastOperatorId)
        {
            InitializeComponent();
            // Init must run before the assignments below, or it would reset them to null and -1.
            Init();
            this.operators      = operators;
            this.lastOperatorId = lastOperatorId;
        }

        private void TSLOperators_Load(object sender, EventArgs e)
        {
            if (operators != null)
            {
                lbOperator.DataSource = operators;
                if (operators.Count == 1)
                {
                    lbOperator.SelectedItem = lbOperator.Items[0];
                }
                else
                {
                    foreach (TSL.OPERATOR operator_ in lbOperator.Items)
                    {
                        if (operator_.Id == lastOperatorId)
                        {
                            lbOperator.SelectedItem = operator_;
                            break;
                        }
                    }
                }
            }
        }

        public TSL.OPERATOR getSelectedOperator()
        {
            return selectedOperator;
        }

        /// <summary>
        /// Cancel leaves selectedOperator null. Setting DialogResult closes the modal dialog.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            selectedOperator = (TSL.OPERATOR)lbOperator.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The as-cast passes null to Set when nothing is selected.
        /// </summary>
        private void lbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            ucTSLOperator1.Set(lbOperator.SelectedItem as TSL.OPERATOR);
        }
    }
}
