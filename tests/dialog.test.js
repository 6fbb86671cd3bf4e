const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { launch, open, submitBy, postBack } = require('./app');

let browser;
before(async () => { browser = await launch(); });
after(() => browser.close());

test('the dialog opens by itself, posts back from inside, and closes with its result', async () => {
    const page = await open(browser, 'JQueryDialogPage.aspx');
    const dialog = page.locator('.ui-dialog');
    assert.ok(await dialog.isVisible());
    assert.equal(await page.locator('.ui-dialog-title').textContent(), 'Pick a Date');
    assert.deepEqual(await page.locator('.ui-dialog-buttonset button').allTextContents(), ['Cancel', 'OK']);
    assert.ok(await page.locator('.ui-widget-overlay').isVisible(), 'modal');

    await page.click('.ui-datepicker-trigger');
    await page.locator('#ui-datepicker-div a', { hasText: /^20$/ }).click();
    const picked = await page.inputValue('#JQueryDatePicker1');
    assert.match(picked, /^\d\d\/20\/\d{4}$/);

    await submitBy(page, () => page.click('#Button2'));
    assert.ok(await dialog.isVisible(), 'open again after the postback');
    assert.equal(await page.inputValue('#Button2'), 'Perform Another Postback');
    assert.equal(await page.inputValue('#JQueryDatePicker1'), picked);

    await page.evaluate(() => { window.results = []; jqJQueryDialog1.dialog('setCloseCallback', (r) => results.push(r)); });
    await page.click('.ui-dialog-buttonset button:has-text("Cancel")');
    assert.ok(!(await dialog.isVisible()));
    assert.deepEqual(await page.evaluate(() => results), [await page.evaluate(() => DialogResult.Cancel)]);

    await page.evaluate(() => jqJQueryDialog1.dialog('open'));
    await page.keyboard.press('Escape');
    assert.ok(!(await dialog.isVisible()), 'Escape closes a set with Cancel');

    await submitBy(page, () => page.evaluate(() => theForm.submit()));
    assert.ok(!(await dialog.isVisible()), 'closed after the next postback');
    assert.deepEqual(page.errors, []);
});

test('the posted open state decides whether the dialog opens after a postback', async () => {
    const opens = (html) => html.includes("jqJQueryDialog1.dialog('open');");
    assert.ok(opens((await postBack('JQueryDialogPage.aspx', { jqJQueryDialog1_DialogOpen: 'true' })).html));
    assert.ok(!opens((await postBack('JQueryDialogPage.aspx', { jqJQueryDialog1_DialogOpen: 'false' })).html));
    const missing = await postBack('JQueryDialogPage.aspx', { jqJQueryDialog1_DialogOpen: undefined });
    assert.equal(missing.status, 200);
    assert.ok(!opens(missing.html));
});
