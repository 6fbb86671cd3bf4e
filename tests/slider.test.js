const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { launch, open, submitBy, postBack, textOf, fieldOf } = require('./app');

let browser;
before(async () => { browser = await launch(); });
after(() => browser.close());

test('handles moved with the keys and the mouse are read back and stand there after Read Value', async () => {
    const page = await open(browser, 'JQuerySliderPage.aspx');
    const handles = page.locator('#JQuerySlider1 .ui-slider-handle');
    assert.equal(await handles.count(), 4);
    assert.ok(await page.$eval('#JQuerySlider1', (e) => e.classList.contains('slider')), 'the CssClass set in the markup is rendered');
    await handles.first().focus();
    await page.keyboard.press('ArrowRight');
    const box = await handles.nth(3).boundingBox();
    await page.mouse.move(box.x + box.width / 2, box.y + box.height / 2);
    await page.mouse.down();
    await page.mouse.move(box.x + 100, box.y + box.height / 2, { steps: 5 });
    await page.mouse.up();
    const moved = await page.inputValue('#jqJQuerySlider1_Values');
    const values = moved.split(',').map(Number);
    assert.deepEqual(values.slice(0, 3), [26, 40, 50]);
    assert.ok(values[3] > 75, moved);

    await submitBy(page, () => page.click('#btnReadValue'));
    assert.equal(await page.textContent('#lblValue'), moved);
    for (let i = 0; i < 4; i++) {
        assert.match(await handles.nth(i).getAttribute('style'), new RegExp(`left: ${values[i]}%`));
    }
    assert.deepEqual(page.errors, []);
});

test('posted values drop empty entries and tokens that are not numbers', async () => {
    const { html } = await postBack('JQuerySliderPage.aspx', { jqJQuerySlider1_Values: '10,,x,30', btnReadValue: 'Read Value' });
    assert.equal(textOf(html, 'lblValue'), '10,30');
    assert.equal(fieldOf(html, 'jqJQuerySlider1_Values'), '10,30');
});

test('a postback without the values field keeps the default handles', async () => {
    const { html } = await postBack('JQuerySliderPage.aspx', { jqJQuerySlider1_Values: undefined, btnReadValue: 'Read Value' });
    assert.equal(textOf(html, 'lblValue'), '25,40,50,75');
});
