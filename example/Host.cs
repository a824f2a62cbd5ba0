#:project ../src/source
// The phone's part: starts App; each typed page number swipes the shown carousel.
using SwipeTabbedPageSample;
using Xamarin.Forms;

TabbedPage mainPage = (TabbedPage)new App().MainPage;
// Starting with an empty line prints the opening state before any input is read. End of input ends
// the loop.
for (string? line = ""; line != null; line = Console.ReadLine())
{
    if (line != "")
    {
        CarouselPage swiped = (CarouselPage)mainPage.CurrentPage;
        // Typed numbers are 1-based.
        swiped.CurrentPage = swiped.Children[int.Parse(line) - 1];
    }
    CarouselPage shown = (CarouselPage)mainPage.CurrentPage;
    Console.WriteLine($"{shown.Title}: {shown.CurrentPage.Title}");
}
