const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { launch, open, submitBy, postBack, fieldOf } = require('./app');

let browser;
before(async () => { browser = await launch(); });
after(() => browser.close());

const active = (page) => page.evaluate(() => jqJQueryAccordion1.accordion('option', 'active'));
// The handlers run when the accordion's animation ends.
const fieldBecomes = (page, value) => page.waitForFunction((v) => jqJQueryAccordion1_ActiveSection.value === v, value);

test('the section opened before a postback from inside it is still open after it', async () => {
    const page = await open(browser, 'JQueryAccordionPage.aspx');
    const headers = page.locator('#JQueryAccordion1 > h3');
    assert.deepEqual((await headers.allTextContents()).map((t) => t.trim()), ['Section 1', 'Section 2', 'Section 3', 'Section 4', 'Section 5']);
    assert.equal(await active(page), 0);

    await headers.nth(2).dblclick();
    await fieldBecomes(page, '2');
    await submitBy(page, () => page.click('#Button1'));
    assert.equal(await active(page), 2);
    await page.locator('#Button1').waitFor({ state: 'visible' });
    assert.deepEqual(page.errors, []);
});

test('the selection mode and collapsible options take effect, and the client handlers are called', async () => {
    const page = await open(browser, 'JQueryAccordionPage.aspx');
    const headers = page.locator('#JQueryAccordion1 > h3');
    await headers.nth(1).click();
    await page.waitForTimeout(500);
    assert.equal(await active(page), 0, 'a single click opens nothing in DblClick mode');

    await headers.nth(1).dblclick();
    await page.locator('#events', { hasText: 'Opened: Section 2' }).waitFor();
    await headers.nth(2).dblclick();
    await page.locator('#events', { hasText: 'Section 3 selected' }).waitFor();
    await headers.nth(2).dblclick();
    await fieldBecomes(page, '-1');
    assert.equal(await active(page), false);
    const events = await page.locator('#events').innerText();
    assert.equal(events.match(/Section 3 selected/g).length, 1, events);
});

test('a posted index past the last section reads back as the last section, and a missing one fails no request', async () => {
    const { status, html } = await postBack('JQueryAccordionPage.aspx', { jqJQueryAccordion1_ActiveSection: '9' });
    assert.equal(status, 200);
    assert.equal(fieldOf(html, 'jqJQueryAccordion1_ActiveSection'), '4');
    assert.equal((await postBack('JQueryAccordionPage.aspx', { jqJQueryAccordion1_ActiveSection: undefined })).status, 200);
});
