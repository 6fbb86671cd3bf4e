const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { launch, open, submitBy, postBack, fieldOf } = require('./app');

let browser;
before(async () => { browser = await launch(); });
after(() => browser.close());

const activeTab = (page, view) => page.evaluate((v) => jQuery('#' + v).tabs('option', 'active'), view);

test('the tabs picked in each view are still active after a postback from the last tab of the first', async () => {
    const page = await open(browser, 'JQueryTabViewPage.aspx');
    for (const view of ['JQueryTabView1', 'JQueryTabView2']) {
        const tabs = page.locator(`#${view} > ul > li`);
        assert.deepEqual((await tabs.allTextContents()).map((t) => t.trim()), ['Tab 1', 'Tab 2', 'Tab 3', 'Tab 4', 'Tab 5']);
        assert.equal(await activeTab(page, view), 0);
        await tabs.nth(2).click();
    }
    assert.equal((await page.locator('#events').innerText()).trim(), 'Tab 3 selected');
    await page.locator('#JQueryTabView1 > ul > li').nth(4).click();
    await submitBy(page, () => page.click('#JQueryTabView1 input[value="Post Back"]'));
    assert.equal(await activeTab(page, 'JQueryTabView1'), 4);
    assert.equal(await activeTab(page, 'JQueryTabView2'), 2);
    assert.ok(await page.locator('#JQueryTab3_Panel8').isVisible());
    assert.deepEqual(page.errors, []);
});

test('a posted tab name that matches no tab leaves the active tab as it was', async () => {
    const picked = await postBack('JQueryTabViewPage.aspx', { JQueryTabView2_A: 'JQueryTab4' });
    assert.match(picked.html, /jqJQueryTabView2\.tabs\(\{ active: 3 \}\)/);
    const unknown = await postBack('JQueryTabViewPage.aspx', { JQueryTabView2_A: 'NoSuchTab' });
    assert.match(unknown.html, /jqJQueryTabView2\.tabs\(\{ active: 0 \}\)/);
    assert.equal(fieldOf(unknown.html, 'JQueryTabView2_A'), 'NoSuchTab');
});
