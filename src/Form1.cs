using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tic_Tac_Toe
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button btnNewGame;
		private System.Windows.Forms.Label lblTurn;
		private System.ComponentModel.IContainer components = null;
		bool PlayerOnesTurn = true;
		bool GameOver = false;
		/// <summary>
		/// Cells are indexed [row, column]. They stay null until Form1_Load fills them, and the
		/// handlers rely on that having run.
		/// </summary>
		CheckBox[,] Field = new CheckBox[3,3];

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.btnNewGame = new System.Windows.Forms.Button();
			this.lblTurn = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Ring.bmp");
			this.imageList.Images.SetKeyName(1, "Cross.bmp");
			// 
			// btnNewGame
			// 
			this.btnNewGame.Location = new System.Drawing.Point(4, 152);
			this.btnNewGame.Name = "btnNewGame";
			this.btnNewGame.Size = new System.Drawing.Size(68, 23);
			this.btnNewGame.TabIndex = 0;
			this.btnNewGame.Text = "&New Game";
			this.btnNewGame.UseVisualStyleBackColor = true;
			this.btnNewGame.Click += new System.EventHandler(this.btnNewGame_Click);
			// 
			// lblTurn
			// 
			this.lblTurn.AutoSize = true;
			this.lblTurn.ForeColor = System.Drawing.Color.Lime;
			this.lblTurn.Location = new System.Drawing.Point(76, 156);
			this.lblTurn.Name = "lblTurn";
			this.lblTurn.Size = new System.Drawing.Size(73, 13);
			this.lblTurn.TabIndex = 1;
			this.lblTurn.Text = "Player 1's turn";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(152, 179);
			this.Controls.Add(this.lblTurn);
			this.Controls.Add(this.btnNewGame);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "Tic-Tac-Toe";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		//
		//	This method handles game playing logic. It is called when one of the 9 playing fields is clicked.
		//
		private void BoxTicked(object sender, System.EventArgs e)
		{
			// Only do things if the box wasn't clicked already, and if the game is not over yet.
			if(!((CheckBox)sender).Checked && !GameOver)
			{
				// Identify whose turn it was, then draw the appropriate icon in the playing field that was selected
				if(PlayerOnesTurn == false)
				{
					((CheckBox)sender).ImageKey = "Cross.bmp";
					((CheckBox)sender).Checked = true;
					((CheckBox)sender).CheckState = System.Windows.Forms.CheckState.Checked;
				}
				else
				{
					((CheckBox)sender).ImageKey = "Ring.bmp";
					((CheckBox)sender).Checked = true;
					((CheckBox)sender).CheckState = System.Windows.Forms.CheckState.Indeterminate;
				}

				// Check if we have a vertical, horizontal or diagonal row of 3 of the same icons.
				// If we have, then the game is over, and we display the applicable message.
				if((GameOver = checkWinningState()) == true)
				{
					// PlayerOnesTurn has not been toggled yet, so it still names the player who
					// just moved.
					lblTurn.Text = "Player " + (PlayerOnesTurn ? "1" : "2") + " wins!";
					MessageBox.Show("Congratulations Player " + (PlayerOnesTurn ? "1" : "2") + "!\nYou won!", "You win!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				// If the game is not over, then we check if it's a draw game.
				else
				{
					bool drawGame = true;

					// The game will be a draw only if all playing fields have been filled up and no player has won
					// The logic below basically involves iterating through all the playing fields
					// to check if the Checked property is set to true.
					foreach(CheckBox cb in Field)
					{
						// The loop stops at the first empty cell, so drawGame stays true only when
						// all nine cells are checked.
						if( (drawGame = cb.Checked) == false)
							break;
					}

					// If the game is a draw game, we display the draw game messages.
					if(drawGame)
					{
						GameOver = true;
						lblTurn.Text = "Draw!";
						lblTurn.ForeColor = Color.Black;
					}
					// If it's not a draw game, we toggle the PlayerOnesTurn field, change some appropriate messages and continue.
					else
					{
						// The turn passes only when the game goes on. A win or a draw leaves the
						// flag unchanged until New Game resets it.
						PlayerOnesTurn = !PlayerOnesTurn;
						lblTurn.Text = "Player " + (PlayerOnesTurn ? "1" : "2") + "'s turn";
						lblTurn.ForeColor = PlayerOnesTurn ? Color.Lime : Color.Red;
					}
				}
			}
		}

		//
		//	This method basically checks for the 3 conditions that make the game over -
		//	vertical row, horizontal row, or diagonal row (both diagonals).
		//
		bool checkWinningState()
		{
			// Check all the horizontal rows
			for(int i = 0; i < 3; i++)
				if((Field[i, 0].CheckState == Field[i, 1].CheckState && Field[i, 1].CheckState == Field[i, 2].CheckState)
					&& Field[i, 0].Checked == true)
					return true;

			// Check all the vertical rows
			for(int j = 0; j < 3; j++)
				if((Field[0, j].CheckState == Field[1, j].CheckState && Field[1, j].CheckState == Field[2, j].CheckState)
					&& Field[0, j].Checked == true)
					return true;

			// Check the 2 diagonals
			if(Field[0, 0].CheckState == Field[1, 1].CheckState && Field[1, 1].CheckState == Field[2, 2].CheckState &&
						Field[0, 0].Checked == true)
				return true;

			// Index order is [row, column]. Cells are placed at x = column * 48 + 4, so this
			// diagonal runs from top-right to bottom-left.
			if(Field[0, 2].CheckState == Field[1, 1].CheckState && Field[1, 1].CheckState == Field[2, 0].CheckState &&
					Field[0, 2].Checked == true)
				return true;

			// If we didn't encounter any of the 3 above conditions, we return false.
			return false;
		}

		//
		//	This method is called when the form loads, during initialization.
		//	We create a new playing field grid of 3x3 locations, specifying appropriate positioning on the screen.
		//
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Initialize the playing area by creating 9 CheckBoxes that gives even 48x48 squares per playing block.
			for(int i = 0; i < 3; i++)
			{
				for(int j = 0; j < 3; j++)
				{
					CheckBox cb = new CheckBox();
					cb.Appearance = Appearance.Button;
					// With AutoCheck off, a click never changes the state by itself. BoxTicked
					// alone decides whether a cell is taken, so clicks on filled cells or after
					// the game ends leave the grid unchanged.
					cb.AutoCheck = false;
					cb.AutoSize = false;
					cb.FlatStyle = FlatStyle.Flat;
					cb.ImageList = imageList;
					// Column j sets x and row i sets y. For example, i = 1, j = 2 gives (100, 52),
					// which leaves a 4-pixel margin and 48-pixel cells.
					cb.Location = new System.Drawing.Point(j * 48 + 4, i * 48 + 4);
					cb.Size = new System.Drawing.Size(48, 48);
					// Three states let the CheckState tell the marks apart. Ring uses
					// Indeterminate, cross uses Checked, and an empty cell is Unchecked. The win
					// check compares these states.
					cb.ThreeState = true;
					// i + j repeats values, such as 1 for both (0,1) and (1,0). The tab order
					// between those cells then follows the order they were added.
					cb.TabIndex = i + j;
					cb.Click += new EventHandler(BoxTicked);
					Field[i, j] = cb;
					this.Controls.Add(cb);
				}
			}
		}

		//
		//	This method simply resets the Checked and CheckState properties of all 9 playing spaces,
		//	and then sets the appropriate game messages.
		//
		private void btnNewGame_Click(object sender, System.EventArgs e)
		{
			// Clear all the existing Checked boxes to default state, and reset the playing field
			foreach(CheckBox cb in Field)
			{
				cb.Checked = false;
				cb.CheckState = System.Windows.Forms.CheckState.Unchecked;
				// Clearing the key removes the mark's image from the cell.
				cb.ImageKey = "";
			}
			lblTurn.Text = "Player 1's turn";
			lblTurn.ForeColor = Color.Lime;
			// Player 1 always starts a new game, whoever won the last one.
			PlayerOnesTurn = true;
			GameOver = false;
		}
	}
}
