using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tic_Tac_Toe
{
	//
	//	Plays Form1 as a player would: the form is shown so that Form1_Load builds the grid, and
	//	each cell or button is clicked by raising its Click.
	//
	public class Form1Tests : IDisposable
	{
		Form1 form = new Form1();
		CheckBox[] cells;
		// Texts of the message boxes that were shown and closed while playing.
		List<string> messageBoxes = new List<string>();

		public Form1Tests()
		{
			form.Show();
			// Form1_Load adds the nine cells row by row.
			cells = form.Controls.OfType<CheckBox>().ToArray();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		Label Turn
		{
			get { return form.Controls.OfType<Label>().Single(); }
		}

		// Clicks the given cells in turn, closing any message box that a click opens.
		void Play(params int[] moves)
		{
			using(Timer closer = new Timer())
			{
				closer.Interval = 50;
				closer.Tick += delegate
				{
					foreach(Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
					{
						messageBoxes.Add(open.Text);
						open.Close();
					}
				};
				closer.Start();
				foreach(int move in moves)
					Click(cells[move]);
			}
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void StartsWithAnEmptyGridAndPlayerOne()
		{
			Assert.Equal(9, cells.Length);
			Assert.All(cells, cb => Assert.Equal(CheckState.Unchecked, cb.CheckState));
			Assert.Equal("Player 1's turn", Turn.Text);
		}

		[Fact]
		public void MovesMarkRingThenCrossAndPassTheTurn()
		{
			Play(0);
			Assert.Equal("Ring.bmp", cells[0].ImageKey);
			Assert.Equal(CheckState.Indeterminate, cells[0].CheckState);
			Assert.Equal("Player 2's turn", Turn.Text);

			Play(4);
			Assert.Equal("Cross.bmp", cells[4].ImageKey);
			Assert.Equal(CheckState.Checked, cells[4].CheckState);
			Assert.Equal("Player 1's turn", Turn.Text);
		}

		[Fact]
		public void ClicksOnTakenCellsOrAfterTheGameChangeNothing()
		{
			Play(0, 0);
			Assert.Equal("Ring.bmp", cells[0].ImageKey);
			Assert.Equal("Player 2's turn", Turn.Text);

			Play(3, 1, 4, 2, 8);
			Assert.Equal("Player 1 wins!", Turn.Text);
			Assert.Equal(CheckState.Unchecked, cells[8].CheckState);
		}

		// A line of one player's marks wins, whichever line it is; a line of mixed marks does not.
		[Theory]
		[InlineData(new[] { 0, 3, 1, 4, 2 }, "Player 1 wins!")]
		[InlineData(new[] { 0, 1, 3, 4, 6 }, "Player 1 wins!")]
		[InlineData(new[] { 0, 1, 4, 2, 8 }, "Player 1 wins!")]
		[InlineData(new[] { 2, 0, 4, 1, 6 }, "Player 1 wins!")]
		[InlineData(new[] { 0, 1, 3, 4, 8, 7 }, "Player 2 wins!")]
		[InlineData(new[] { 0, 1, 2 }, "Player 2's turn")]
		public void ThreeOfOneMarkInALineWin(int[] moves, string turn)
		{
			Play(moves);
			Assert.Equal(turn, Turn.Text);
			Assert.Equal(turn.EndsWith("wins!") ? new[] { "You win!" } : new string[0], messageBoxes);
		}

		[Fact]
		public void NineMarksWithNoLineAreADraw()
		{
			Play(0, 1, 2, 4, 3, 5, 7, 6, 8);
			Assert.Equal("Draw!", Turn.Text);
			Assert.Empty(messageBoxes);
		}

		[Fact]
		public void NewGameClearsTheGridAndGivesPlayerOneTheMove()
		{
			Play(0, 1, 3, 4, 8, 7);
			form.Controls.OfType<Button>().Single().PerformClick();
			Assert.All(cells, cb => Assert.Equal(CheckState.Unchecked, cb.CheckState));
			Assert.All(cells, cb => Assert.Equal("", cb.ImageKey));
			Assert.Equal("Player 1's turn", Turn.Text);

			Play(4);
			Assert.Equal("Ring.bmp", cells[4].ImageKey);
			Assert.Equal("Player 2's turn", Turn.Text);
		}
	}
}
