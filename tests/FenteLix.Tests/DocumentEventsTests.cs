/*
 * Attaches mouse-move handlers through a Document's _ILMDocumentEvents_Event view and reads back,
 * with FireMouseMove, the x and y that each connected handler sets. Together the tests check that
 * handlers are added and removed one at a time.
 */
using FenteLix;
using FenteLixServer;
using Xunit;

namespace FenteLix.Tests
{
	public class DocumentEventsTests
	{
		[Fact]
		public void EveryHandlerAddedIsCalledAndSetsWhatTheDocumentGetsBack()
		{
			var document = new Document();
			_ILMDocumentEvents_Event events = document;
			events.EventMouseMove += (out int x, out int y) => (x, y) = (1, 2);
			events.EventMouseMove += (out int x, out int y) => (x, y) = (3, 4);

			Assert.Equal(new[] { (1, 2), (3, 4) }, document.FireMouseMove());
		}

		[Fact]
		public void RemovingAHandlerStopsOnlyThatOne()
		{
			var document = new Document();
			_ILMDocumentEvents_Event events = document;
			_ILMDocumentEvents_EventMouseMoveEventHandler first = (out int x, out int y) => (x, y) = (1, 2);
			_ILMDocumentEvents_EventMouseMoveEventHandler never = (out int x, out int y) => (x, y) = (5, 6);
			events.EventMouseMove += first;
			events.EventMouseMove += (out int x, out int y) => (x, y) = (3, 4);

			// Removing a delegate that was never added must leave both handlers connected.
			events.EventMouseMove -= never;
			Assert.Equal(new[] { (1, 2), (3, 4) }, document.FireMouseMove());

			// Only the lambda added without a variable remains, so just (3, 4) is left.
			events.EventMouseMove -= first;
			Assert.Equal(new[] { (3, 4) }, document.FireMouseMove());
		}
	}
}
